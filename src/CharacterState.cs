/*
 * Names five character movement states, from idle through walking, trotting, running and jumping.
 */
using ExitGames.Client.Photon;
using UnityEngine;

public enum CharacterState
{

    Idle,

    Walking,

    Trotting,

    Running,

    Jumping
}
