namespace Bralerio.Shared.Report
{
    /// <summary>
    /// Named values that the branch contact classes hand to the data access; the data access
    /// reads them as it reads DBParameters.
    /// </summary>
    public class ProcessParameters : DBParameters
    {
    }
}
