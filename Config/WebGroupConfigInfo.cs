/*
 * A plain serializable settings record in which each private field backs exactly one public
 * property, whose accessors read or write it with no validation or side effects. The constructor
 * sets the only non-default values: remote images on and a maximum image width of 900. Every other
 * bool starts false, every int 0, and NotUserName null.
 */
namespace Config
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// SerializableAttribute lets runtime serializers persist the private fields below, so renaming
    /// or retyping one changes the stored shape.
    /// </summary>
    [Serializable]
    public class WebGroupConfigInfo
    {
        private int webId;
        private bool isOpenUser;
        private string notUserName;
        private bool isOpenOrder;
        private bool isOpenVerify;
        private bool isOpenOrderEmail;
        private bool isOpenUserEmail;

        private int userEmail;

        private int orderEmail;

        private bool ueditorRemotImg;

        private int ueditorImageMaxWidth;

        private bool diyManageMenu;

        /// <summary>
        /// NoInlining, here and on every accessor, keeps each call a real method call that the JIT
        /// will not inline; it does not change any result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebGroupConfigInfo()
        {
            this.ueditorRemotImg = true;
            // 0x384 is 900, the value UeditorImageMaxWidth returns until it is set.
            this.ueditorImageMaxWidth = 0x384;
        }

        /// <summary>
        /// The setter stores any int, including 0 or negatives; nothing here ties this value to a
        /// key in WebGroupConfigInfoDic.
        /// </summary>
        public int WebID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.webId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.webId = value;
            }
        }

        public bool IsOpenUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isOpenUser;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isOpenUser = value;
            }
        }

        /// <summary>
        /// Returns null until assigned, since the constructor leaves notUserName unset, so callers
        /// reading it should allow for null.
        /// </summary>
        public string NotUserName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.notUserName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.notUserName = value;
            }
        }

        public bool IsOpenOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isOpenOrder;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isOpenOrder = value;
            }
        }

        public bool IsOpenVerify
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isOpenVerify;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isOpenVerify = value;
            }
        }

        public bool IsOpenOrderEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isOpenOrderEmail;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isOpenOrderEmail = value;
            }
        }

        public bool IsOpenUserEmail
        {
           [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isOpenUserEmail;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isOpenUserEmail = value;
            }
        }

        /// <summary>
        /// UserEmail and OrderEmail are ints, unlike the IsOpen...Email flags beside them, and
        /// start at 0; no range is enforced.
        /// </summary>
        public int UserEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
             get
            {
                return this.userEmail;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
             set
            {
                this.userEmail = value;
            }
        }

        public int OrderEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.orderEmail;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.orderEmail = value;
            }
        }

        public bool UeditorRemotImg
        {
           [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ueditorRemotImg;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ueditorRemotImg = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including 0 or negatives; no clamping happens here.
        /// </summary>
        public int UeditorImageMaxWidth
        {
           [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ueditorImageMaxWidth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ueditorImageMaxWidth = value;
            }
        }

        /// <summary>
        /// Defaults to false like the other flags; the setter stores whatever is given.
        /// </summary>
        public bool DiyManageMenu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.diyManageMenu;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.diyManageMenu = value;
            }
        }
    }
}
