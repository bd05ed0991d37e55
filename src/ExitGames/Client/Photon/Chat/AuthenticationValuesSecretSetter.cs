/// <summary>
/// Custom authentication types by byte value, with None set to 255 so it stays clear of real
/// providers.
/// </summary>
public enum CustomAuthenticationType : byte
{

    Custom = 0,

    Steam = 1,

    Facebook = 2,

    None = byte.MaxValue
}

namespace ExitGames.Client.Photon.Chat
{
    /// <summary>
    /// Same names and values as the global enum above, but a separate type.
    /// </summary>
    public enum CustomAuthenticationType : byte
    {

        Custom = 0,

        Steam = 1,

        Facebook = 2,

        None = byte.MaxValue
    }
}
