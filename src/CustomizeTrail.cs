/*
 * Applies one of forty-eight materials, assigned in the inspector, to the Trail component on the
 * same GameObject, picked by an integer index. DisplayNumber first fetches the Trail through
 * initPlayer and then hands the matching material to its ChangeTrailMaterial method, so callers
 * need no setup order. Start separately copies CustomizeCharacter2.playerInt into the static
 * textureNum.
 */
using UnityEngine;


public class CustomizeTrail : MonoBehaviour
{

public Material mat;

/// <summary>
/// Slots for the selectable trail materials. The two-digit suffix is the index DisplayNumber
/// matches, so mat00 answers texNum 0 and mat47 answers texNum 47. Adding a material means adding a
/// field here and a matching branch below.
/// </summary>
public Material mat00;
public Material mat01;
public Material mat02;
public Material mat03;
public Material mat04;
public Material mat05;
public Material mat06;
public Material mat07;
public Material mat08;
public Material mat09;
public Material mat10;
public Material mat11;
public Material mat12;
public Material mat13;
public Material mat14;
public Material mat15;
public Material mat16;
public Material mat17;
public Material mat18;
public Material mat19;
public Material mat20;
public Material mat21;
public Material mat22;
public Material mat23;
public Material mat24;
public Material mat25;
public Material mat26;
public Material mat27;
public Material mat28;
public Material mat29;
public Material mat30;
public Material mat31;
public Material mat32;
public Material mat33;
public Material mat34;
public Material mat35;
public Material mat36;
public Material mat37;
public Material mat38;
public Material mat39;
public Material mat40;
public Material mat41;
public Material mat42;
public Material mat43;
public Material mat44;
public Material mat45;
public Material mat46;
public Material mat47;

/// <summary>
/// Static, so one value is shared by every instance and can be read from other classes without a
/// reference.
/// </summary>
public static int textureNum;

/// <summary>
/// Cached Trail component on this GameObject, filled only by initPlayer.
/// </summary>
private Trail matChanger;

void Start ()
{
// Reads playerInt once, when the component first runs, so later changes to playerInt are not
// copied here.
textureNum = CustomizeCharacter2.playerInt;
}

void initPlayer()
{
// GetComponent returns null when this GameObject has no Trail, and an in-range call to
// DisplayNumber would then throw a NullReferenceException.
matChanger = GetComponent<Trail>();
}
    
/// <summary>
/// Picks the material whose suffix equals texNum: for example, texNum 12 passes mat12 to
/// ChangeTrailMaterial. An index below 0 or above 47 matches no branch and leaves the trail
/// unchanged.
/// </summary>
public void DisplayNumber(int texNum)
{
    // The lookup runs on every call rather than in Start, so the reference is set even if this
    // method runs before Start.
    initPlayer();

    // These are separate ifs rather than an else chain, but texNum can equal only one constant, so
    // at most one branch fires.
    if (texNum == 0)
    {
        matChanger.ChangeTrailMaterial(mat00);
    }
    if (texNum == 1)
    {
        matChanger.ChangeTrailMaterial(mat01);
    }
    if (texNum == 2)
    {
        matChanger.ChangeTrailMaterial(mat02);
    }
    if (texNum == 3)
    {
        matChanger.ChangeTrailMaterial(mat03);
    }
    if (texNum == 4)
    {
        matChanger.ChangeTrailMaterial(mat04);
    }
    if (texNum == 5)
    {
        matChanger.ChangeTrailMaterial(mat05);
    }
    if (texNum == 6)
    {
        matChanger.ChangeTrailMaterial(mat06);
    }
    if (texNum == 7)
    {
        matChanger.ChangeTrailMaterial(mat07);
    }
    if (texNum == 8)
    {
        matChanger.ChangeTrailMaterial(mat08);
    }
    if (texNum == 9)
    {
        matChanger.ChangeTrailMaterial(mat09);
    }
    if (texNum == 10)
    {
        matChanger.ChangeTrailMaterial(mat10);
    }
    if (texNum == 11)
    {
        matChanger.ChangeTrailMaterial(mat11);
    }
    if (texNum == 12)
    {
        matChanger.ChangeTrailMaterial(mat12);
    }
    if (texNum == 13)
    {
        matChanger.ChangeTrailMaterial(mat13);
    }
    if (texNum == 14)
    {
        matChanger.ChangeTrailMaterial(mat14);
    }
    if (texNum == 15)
    {
        matChanger.ChangeTrailMaterial(mat15);
    }
    if (texNum == 16)
    {
        matChanger.ChangeTrailMaterial(mat16);
    }
    if (texNum == 17)
    {
        matChanger.ChangeTrailMaterial(mat17);
    }
    if (texNum == 18)
    {
        matChanger.ChangeTrailMaterial(mat18);
    }
    if (texNum == 19)
    {
        matChanger.ChangeTrailMaterial(mat19);
    }
    if (texNum == 20)
    {
        matChanger.ChangeTrailMaterial(mat20);
    }
    if (texNum == 21)
    {
        matChanger.ChangeTrailMaterial(mat21);
    }
    if (texNum == 22)
    {
        matChanger.ChangeTrailMaterial(mat22);
    }
    if (texNum == 23)
    {
        matChanger.ChangeTrailMaterial(mat23);
    }
    if (texNum == 24)
    {
        matChanger.ChangeTrailMaterial(mat24);
    }
    if (texNum == 25)
    {
        matChanger.ChangeTrailMaterial(mat25);
    }
    if (texNum == 26)
    {
        matChanger.ChangeTrailMaterial(mat26);
    }
    if (texNum == 27)
    {
        matChanger.ChangeTrailMaterial(mat27);
    }
    if (texNum == 28)
    {
        matChanger.ChangeTrailMaterial(mat28);
    }
    if (texNum == 29)
    {
        matChanger.ChangeTrailMaterial(mat29);
    }
    if (texNum == 30)
    {
        matChanger.ChangeTrailMaterial(mat30);
    }
    if (texNum == 31)
    {
        matChanger.ChangeTrailMaterial(mat31);
    }
    if (texNum == 32)
    {
        matChanger.ChangeTrailMaterial(mat32);
    }
    if (texNum == 33)
    {
        matChanger.ChangeTrailMaterial(mat33);
    }
    if (texNum == 34)
    {
        matChanger.ChangeTrailMaterial(mat34);
    }
    if (texNum == 35)
    {
        matChanger.ChangeTrailMaterial(mat35);
    }
    if (texNum == 36)
    {
        matChanger.ChangeTrailMaterial(mat36);
    }
    if (texNum == 37)
    {
        matChanger.ChangeTrailMaterial(mat37);
    }
    if (texNum == 38)
    {
        matChanger.ChangeTrailMaterial(mat38);
    }
    if (texNum == 39)
    {
        matChanger.ChangeTrailMaterial(mat39);
    }
    if (texNum == 40)
    {
        matChanger.ChangeTrailMaterial(mat40);
    }
    if (texNum == 41)
    {
        matChanger.ChangeTrailMaterial(mat41);
    }
    if (texNum == 42)
    {
        matChanger.ChangeTrailMaterial(mat42);
    }
    if (texNum == 43)
    {
        matChanger.ChangeTrailMaterial(mat43);
    }
    if (texNum == 44)
    {
        matChanger.ChangeTrailMaterial(mat44);
    }
    if (texNum == 45)
    {
        matChanger.ChangeTrailMaterial(mat45);
    }
    if (texNum == 46)
    {
        matChanger.ChangeTrailMaterial(mat46);
    }
    if (texNum == 47)
    {
        // Index 47 is the highest one handled.
        matChanger.ChangeTrailMaterial(mat47);
    }
}


}
