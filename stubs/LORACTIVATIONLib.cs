// Stand-in for the licence activation library. It always refuses: the lowest feature level, no
// licence holder and no intensity files. Nothing may pass it.
namespace LORACTIVATIONLib
{
    public enum enumFeatureLevel
    {
        Demo
    }

    public class Activation
    {
        public enumFeatureLevel FeatureLevel { get { return enumFeatureLevel.Demo; } }
        public string FeatureLevelName { get { return FeatureLevel.ToString(); } }
        public string licenseName { get { return string.Empty; } }
        public bool SupportsIntensityBlobs { get { return false; } }
    }
}
