namespace LANDAVEL.Client.Framework.Resources
{
    /// <summary>Common message texts of the shared dialogs.</summary>
    public static class FMessages
    {
        public static string Error { get { return "Error"; } }
        public static string Close { get { return "Close"; } }
    }
}
