/*
 * Five pickup movement states numbered 0 to 4, in CharacterState's order.
 */
using UnityEngine;

public enum PickupCharacterState
{

    Idle = 0,

    Walking,

    Trotting,

    Running,

    Jumping
}
