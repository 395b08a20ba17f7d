/*
 * A year value with user-defined and public flags. Both constructors set the year and UserDefined.
 * The two-argument constructor sets IsPublic to false, the same as passing false to the
 * three-argument one. There is no parameterless constructor.
 */
namespace LANDAVEL.Client.EntityModel
{
    public class YearInfo
    {
        private int _year;
        public int Year
        {
            get
            {
                return _year;
            }
            set
            {
                _year = value;
            }
        }

        public bool UserDefined
        {
            get;
            set;
        }

        /// <summary>
        /// Pattern may be visible by other users
        /// </summary>
        public bool IsPublic
        {
            get;
            set;
        }

        public YearInfo(int year, bool userDefined)
        {
            _year = year;
            IsPublic = false;
            UserDefined = userDefined;
        }

        public YearInfo(int year, bool userDefined, bool isPublic)
        {
            _year = year;
            UserDefined = userDefined;
            IsPublic = isPublic;
        }
    }
}
