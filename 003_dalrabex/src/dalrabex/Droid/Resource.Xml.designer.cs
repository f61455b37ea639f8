#pragma warning disable 1591

namespace dalrabex.Droid {
    
    
    public partial class Resource {
        public partial class Styleable {
            
            private Styleable() {
            }
        }
        
        public partial class Xml {
            
            /// <summary>
            /// Gets the @xml/image_share_filepaths resource.
            /// </summary>
            public const int image_share_filepaths = 2131820544;
            
            /// <summary>
            /// Gets the @xml/standalone_badge resource.
            /// </summary>
            public const int standalone_badge = 2131820545;
            
            /// <summary>
            /// Gets the @xml/standalone_badge_gravity_bottom_end resource.
            /// </summary>
            public const int standalone_badge_gravity_bottom_end = 2131820546;
            
            /// <summary>
            /// Gets the @xml/standalone_badge_gravity_bottom_start resource.
            /// </summary>
            public const int standalone_badge_gravity_bottom_start = 2131820547;
            
            /// <summary>
            /// Gets the @xml/standalone_badge_gravity_top_start resource.
            /// </summary>
            public const int standalone_badge_gravity_top_start = 2131820548;
            
            /// <summary>
            /// Gets the @xml/standalone_badge_offset resource.
            /// </summary>
            public const int standalone_badge_offset = 2131820549;
            
            /// <summary>
            /// Gets the @xml/xamarin_essentials_fileprovider_file_paths resource.
            /// </summary>
            public const int xamarin_essentials_fileprovider_file_paths = 2131820550;
            
            static Xml() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Xml() {
            }
        }
    }
}
#pragma warning restore 1591
