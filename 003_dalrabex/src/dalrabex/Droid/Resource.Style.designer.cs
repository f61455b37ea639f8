#pragma warning disable 1591

namespace dalrabex.Droid {
    /// <summary>
    ///  Aquesta classe es generada automàticament en temps de compilació.
    ///  No modificar.
    /// </summary>
    public partial class Resource {
        public partial class Style {
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
    }
}
#pragma warning restore 1591
