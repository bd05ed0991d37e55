/// <summary>
/// Enums for connection lifecycle state, which server is targeted, and authentication mode options.
/// </summary>
public enum ConnectionState
{

    Disconnected,

    Connecting,

    Connected,

    Disconnecting,

    InitializingApplication
}

public enum ServerConnection
{

    MasterServer,

    GameServer,

    NameServer
}

public enum AuthModeOption
{

    Auth,

    AuthOnce,

    AuthOnceWss
}
