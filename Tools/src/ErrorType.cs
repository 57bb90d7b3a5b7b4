namespace Tools
{
    /// <summary>
    /// Severity given to a BOM check of ImportBomParameters.CheckInfoPN.
    /// </summary>
    public enum ErrorType
    {
        None,
        Warning,
        Error
    }
}
