/*
 * Declares a parameterless, void-returning callback delegate type usable only within this
 * assembly.
 */
namespace AppodealAds.Unity.iOS {
    internal delegate void AppodealNativeDelegate();
}
