namespace TalneVan
{
    public partial class FDAppController
    {
        /// <param name="owner">the window FD's dialogs belong to (the report builders pass null)</param>
        public FDAppController(object owner)
        {
        }
    }
}
