/*
 * Serializable wish record for a pattern. It holds creation and update dates; lock data (a
 * time-to-live, the user holding the lock and when the lock changed); the requesting user with
 * request and approval dates; an attachment; a completion flag; an author code; and a link to a
 * design request. Every property passes straight through to a field or auto-property. Nothing here
 * checks or derives values, and no lock-expiry or approval rule is enforced in this class.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class PatternWishTag : LANDAVELBaseInfo
    {
        /// <summary>
        /// DateTime fields the constructor leaves alone start as DateTime.MinValue.
        /// </summary>
        private DateTime _dateCreated;
        private DateTime _dateUpdated;
        /// <summary>
        /// Lock time-to-live. It is 15 after construction, and no member here compares it with
        /// LockChangeDate.
        /// </summary>
        private int _lockTTL;
        /// <summary>
        /// Starts as an empty CustomerInfo rather than null, so it can be dereferenced right after
        /// construction. Being non-null therefore does not show that a lock is held.
        /// </summary>
        private CustomerInfo _lockedByUser;
        private DateTime _lockChangeDate;
        /// <summary>
        /// Also starts as an empty CustomerInfo, so a non-null value does not mean a request was
        /// made.
        /// </summary>
        private CustomerInfo _requestedByUser;
        private DateTime _requestedByUserDate;
        /// <summary>
        /// RequestedByUserApproved and RequestedByUserApproveDate are set independently; nothing
        /// keeps the date in step with the flag.
        /// </summary>
        private bool _requestedByUserApproved;
        private DateTime _requestedByUserApproveDate;
        /// <summary>
        /// Untyped attachment; it is null until assigned.
        /// </summary>
        private object _attachment;
        private bool _completed;

        #region properties

        public DateTime DateCreated
        {
            get
            {
                return _dateCreated;
            }
            set
            {
                _dateCreated = value;
            }
        }

        public DateTime DateUpdated
        {
            get
            {
                return _dateUpdated;
            }
            set
            {
                _dateUpdated = value;
            }
        }

        public int LockTTL
        {
            get
            {
                return _lockTTL;
            }
            set
            {
                _lockTTL = value;
            }
        }

        public CustomerInfo LockedByUser
        {
            get
            {
                return _lockedByUser;
            }
            set
            {
                _lockedByUser = value;
            }
        }

        public DateTime LockChangeDate
        {
            get
            {
                return _lockChangeDate;
            }
            set
            {
                _lockChangeDate = value;
            }
        }

        public CustomerInfo RequestedByUser
        {
            get
            {
                return _requestedByUser;
            }
            set
            {
                _requestedByUser = value;
            }
        }

        public DateTime RequestedByUserDate
        {
            get
            {
                return _requestedByUserDate;
            }
            set
            {
                _requestedByUserDate = value;
            }
        }

        public bool RequestedByUserApproved
        {
            get
            {
                return _requestedByUserApproved;
            }
            set
            {
                _requestedByUserApproved = value;
            }
        }

        public DateTime RequestedByUserApproveDate
        {
            get
            {
                return _requestedByUserApproveDate;
            }
            set
            {
                _requestedByUserApproveDate = value;
            }
        }

        public object Attachment
        {
            get
            {
                return _attachment;
            }
            set
            {
                _attachment = value;
            }
        }

        public bool Completed
        {
            get
            {
                return _completed;
            }
            set
            {
                _completed = value;
            }
        }

        public string AuthorCode
        {
            get;
            set;
        }

        /// <summary>
        /// DesignRequestID and DesignRequest are set separately; nothing here keeps the ID in step
        /// with the object.
        /// </summary>
        public Guid DesignRequestID
        {
            get;
            set;
        }

        public DesignRequest DesignRequest
        {
            get;
            set;
        }

        #endregion

        #region constructor

        /// <summary>
        /// Sets the 15 lock TTL and creates the two empty user objects. The null and false
        /// assignments match the fields' default values.
        /// </summary>
        public PatternWishTag()
        {
            _lockTTL = 15;
            _lockedByUser = new CustomerInfo();
            _requestedByUser = new CustomerInfo();
            _attachment = null;
            _completed = false;
        }

        #endregion
    }
}
