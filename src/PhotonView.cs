/// <summary>
/// Ownership modes, view synchronization modes, and the interface observers implement to read or
/// write a view's stream.
/// </summary>
public enum OwnershipOption
{

    Fixed,

    Takeover,

    Request
}

public enum ViewSynchronization
{

    Off,

    ReliableDeltaCompressed,

    Unreliable,

    UnreliableOnChange
}

public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
