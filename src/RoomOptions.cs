/// <summary>
/// Byte enums for matchmaking, lobby type and join mode, plus an internal kind of join request.
/// </summary>
public enum MatchmakingMode : byte
{

    FillRoom = 0,

    SerialMatching = 1,

    RandomMatching = 2
}

public enum LobbyType : byte
{

    Default = 0,

    /// <summary>
    /// Value 1 is skipped, so SqlLobby starts at 2.
    /// </summary>
    SqlLobby = 2,

    AsyncRandomLobby = 3
}

public enum JoinMode : byte
{

    Default = 0,

    CreateIfNotExists = 1,

    JoinOrRejoin = 2,

    RejoinOnly = 3
}

internal enum JoinType
{

    CreateRoom,

    JoinRoom,

    JoinRandomRoom,

    JoinOrCreateRoom
}
