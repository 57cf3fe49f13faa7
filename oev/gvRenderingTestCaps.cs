using System;

namespace openglex
{
    /// <summary>
    /// Scenes of the rendering test; OnRenderingTest sends them as 0 to 3 in this order.
    /// </summary>
    public enum TEST_SCENE
    {
        Cube,
        Multiple_Cubes,
        Car,
        Iron_Fist_Boxing_Kings
    }

    /// <summary>
    /// Where a compatibility-context test renders.
    /// </summary>
    public enum TEST_FRAMEBUFFER
    {
        Window,
        PBuffer,
        FrameBufferObject
    }

    /// <summary>
    /// Where a forward-context (core profile) test renders; pbuffers are not offered there.
    /// </summary>
    public enum TEST_FRAMEBUFFER_FC
    {
        Window,
        FrameBufferObject
    }

    /// <summary>
    /// Colour format of an off-screen framebuffer.
    /// </summary>
    public enum TEST_FRAMEBUFFER_FORMAT
    {
        RGBA8,
        RGBA16F,
        RGBA32F
    }

    /// <summary>
    /// Acceleration of a pixel format, as the pixel-format list names it (parsed ignoring case).
    /// </summary>
    public enum ACCELERATION
    {
        None,
        Generic,
        Full
    }

    /// <summary>
    /// Options of the rendering test, shown in the options grid and sent with the test request.
    /// </summary>
    public class gvRenderingTestCaps
    {
        public int multisample;
        public int anisotropy;
        public int textureLod;
        public int pixfmt;
        public int option;
        public TEST_SCENE scene = TEST_SCENE.Cube;
        public TEST_FRAMEBUFFER fbEnable = TEST_FRAMEBUFFER.Window;
        public TEST_FRAMEBUFFER_FC fbEnable_FC = TEST_FRAMEBUFFER_FC.Window;
        public TEST_FRAMEBUFFER_FORMAT fbFormat = TEST_FRAMEBUFFER_FORMAT.RGBA8;
    }
}
