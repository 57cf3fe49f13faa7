/*
 * Vulkan view model that builds a features tab and a compliance tree (Root) from one Viewer.
 * SearchPattern passes straight through to Features. The class raises no change notifications, so
 * replacing Features or Root doesn't itself tell bindings to refresh.
 */
namespace openglex.Vk
{
    class DataContext
    {
        public DataContext(Viewer viewer)
        {

            Features = new FeaturesTab(viewer);
            Root = new VulkanFeatures(viewer);
        }

        public string SearchPattern
        {
            get
            {
                return Features.SearchPattern;
            }
            set
            {
                Features.SearchPattern = value;
            }
        }

        public FeaturesTab Features
        {
            get;
            set;
        }

        public VulkanFeatures Root
        {
            get;
            set;
        }
    }
}
