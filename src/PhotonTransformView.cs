/// <summary>
/// Options choosing which transform or rigidbody values get serialized.
/// </summary>
public enum OnSerializeTransform
{

    OnlyPosition,

    OnlyRotation,

    OnlyScale,

    PositionAndRotation,

    All
}

public enum OnSerializeRigidBody
{

    OnlyVelocity,

    OnlyAngularVelocity,

    All
}
