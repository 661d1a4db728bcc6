namespace LorraBex.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("LorraBex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap LorviDex_icon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LorviDex_icon"); }
        }

        internal static global::System.Drawing.Bitmap _001_cancel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_001_cancel"); }
        }

        internal static global::System.Drawing.Bitmap _002_checked
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_002_checked"); }
        }
    }
}
