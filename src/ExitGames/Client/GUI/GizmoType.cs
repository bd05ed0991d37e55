/*
 * Four gizmo shapes: wire and solid variants of sphere and cube.
 */
namespace ExitGames.Client.GUI
{
    public enum GizmoType
    {

        WireSphere,

        Sphere,

        WireCube,

        Cube
    }
}
