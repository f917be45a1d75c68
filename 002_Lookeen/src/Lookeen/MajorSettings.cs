/*
 * Holds the product name as a compile-time string constant.
 */
namespace Lookeen
{
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public static class MajorSettings
    {
        public const string LOOKEEN_SE = "Lookeen SE";
    }
}
