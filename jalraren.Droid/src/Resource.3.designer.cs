#pragma warning disable 1591

namespace jalraren.Droid {
    
    
    public partial class Resource {
        
        public partial class Layout {
            
            // aapt resource value: 0x7F030000
            public const int Tabbar = 2130903040;
            
            // aapt resource value: 0x7F030001
            public const int Toolbar = 2130903041;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
    }
}
#pragma warning restore 1591
