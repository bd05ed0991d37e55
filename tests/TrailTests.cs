using UnityEngine;
using Xunit;

/// <summary>The car's trail as the match lays it: NetworkPlayer hands Trail the trail object's mesh, collider
/// and material, keeps lifeTime 0 for a second, then 4 s.</summary>
public class TrailTests : GameTest
{
	[Fact]
	public void KeepsNothingForASecondThenFourSecondsOfPathAsStripAndOutline()
	{
		Play();
		var trailObject = PhotonServer.View(1002).gameObject;
		var mesh = trailObject.GetComponent<MeshFilter>().mesh;
		var outline = trailObject.GetComponent<PolygonCollider2D>();
		Do("wait 0.5");
		Assert.Empty(mesh.vertices);
		Assert.Empty(outline.GetPath(0));

		Do("wait 6");
		int points = mesh.vertices.Length / 2;
		Assert.InRange(points, 199, 201);
		Assert.Equal(6 * (points - 1), mesh.triangles.Length);
		Assert.Equal(mesh.vertices.Length, outline.GetPath(0).Length);
		// The car drives up at 0.17 a step: the oldest point kept lies 4 s (200 steps) behind it.
		float carY = OwnCar.transform.position.y;
		Assert.InRange(mesh.vertices[0].y, carY - 34.5f, carY - 33.5f);
		Assert.InRange(mesh.vertices[mesh.vertices.Length - 1].y, carY - 0.5f, carY);
		// Two vertices a point, set apart across the path by the trail's width.
		Assert.Equal(0.5f, System.Math.Abs(mesh.vertices[0].x - mesh.vertices[1].x), 3);
		// The outline runs up one side and back down the other.
		Assert.Equal(mesh.vertices[0].x, outline.GetPath(0)[0].x, 3);
		Assert.Equal(mesh.vertices[1].x, outline.GetPath(0)[points * 2 - 1].x, 3);
	}

	[Fact]
	public void DrawsInTheMaterialOfTheSkinInPlay()
	{
		PlayerPrefs.SetInt("character", 7);
		Play();
		var trailTexture = PhotonServer.View(1002).GetComponent<Renderer>().material.mainTexture;
		var emitter = OwnCar.GetComponent<NetworkPlayer>().customTrail;
		Assert.Same(emitter.mat07.mainTexture, trailTexture);

		// Another player's trail takes the skin their RPC names.
		Do("server join Bob", "wait 0.1", "server rpc 2001 changePlayerSkin 12");
		var theirs = PhotonServer.View(2002).GetComponent<Renderer>().material.mainTexture;
		Assert.Same(PhotonServer.View(2001).GetComponent<NetworkPlayer>().customTrail.mat12.mainTexture, theirs);
	}
}
