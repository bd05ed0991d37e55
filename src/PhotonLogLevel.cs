/// <summary>
/// Three logging verbosity levels, from errors only up to full output.
/// </summary>
public enum PhotonLogLevel
{

    ErrorsOnly,

    Informational,

    Full
}
