/*
 * Kinds of command-line parameter; Unknown is 0 and so the default value.
 */
namespace valsaVia.Interface
{
    public enum CommandLineParameterType
    {
        Unknown,
        Help,
        MaximizeWindow,
        WindowPosition,
        WindowSize,
        SplashScreen,
        Open,
        DataFile,
        ZoomTo,
    }
}
