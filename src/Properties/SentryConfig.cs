/*
 * Exposes the Sentry DSN as a public, writable static string field.
 */
using Sentry.Protocol;

namespace openglex.Properties
{
    class SentryConfig
    {
        public static string Dsn = "https://YOUR_SENTRY_KEY@sentry.example/YOUR_PROJECT_ID";
    }
}
