/*
 * Holds a list entry's ID, value, type and selection state. It does not derive from
 * LANDAVELBaseInfo, so it uses reference equality and has no Clone.
 */
namespace LANDAVEL.Client.EntityModel
{
    public class ListItemInfo
    {
        private string _itemId;
        private string _value;
        private bool _selected;
        private string _itemType;

        public string ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }
        public string ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }
    }
}
