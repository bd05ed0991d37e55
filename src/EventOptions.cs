/*
 * Byte enums for event receiver groups and property kinds; the flag GameAndActor equals 3.
 */
using System;

public enum ReceiverGroup : byte
{

    Others = 0,

    All = 1,

    MasterClient = 2
}

[Flags]
public enum PropertyTypeFlag : byte
{

    None = 0,

    Game = 1,

    Actor = 2,

    GameAndActor = Game | Actor
}
