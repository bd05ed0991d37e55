using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The car's trail: keeps the positions its transform passes through for lifeTime seconds, and writes
/// them into mesh as a strip and into collider path 0 as the strip's outline, so a car entering it
/// touches it.
/// </summary>
public class Trail : MonoBehaviour
{
public float lifeTime;
public float width = 0.5f;
public Material trailMaterial;
public Mesh mesh;
public PolygonCollider2D collider;

private List<Vector2> points = new List<Vector2>();
private List<float> times = new List<float>();

void Update ()
	{
	points.Add(transform.position);
	times.Add(Time.time);
	// A point is dropped once it is older than lifeTime, so a lifeTime of 0 keeps none.
	while (times.Count > 0 && Time.time - times[0] >= lifeTime)
		{
		points.RemoveAt(0);
		times.RemoveAt(0);
		}
	BuildTrail();
	}

void BuildTrail()
	{
	int n = points.Count;
	if (n < 2)
		{
		mesh.Clear();
		collider.SetPath(0, null);
		return;
		}
	Vector3[] vertices = new Vector3[n * 2];
	int[] triangles = new int[(n - 1) * 6];
	Vector2[] outline = new Vector2[n * 2];
	for (int i = 0; i < n; i++)
		{
		// Each point is set apart sideways from the direction the trail runs through it.
		Vector2 dir = points[i < n - 1 ? i + 1 : i] - points[i > 0 ? i - 1 : i];
		Vector2 side = dir.magnitude > 0f ? new Vector2(-dir.y, dir.x) * (width / 2f / dir.magnitude) : Vector2.zero;
		vertices[i * 2] = points[i] + side;
		vertices[i * 2 + 1] = points[i] - side;
		outline[i] = points[i] + side;
		outline[n * 2 - 1 - i] = points[i] - side;
		if (i < n - 1)
			{
			triangles[i * 6] = i * 2;
			triangles[i * 6 + 1] = i * 2 + 1;
			triangles[i * 6 + 2] = i * 2 + 2;
			triangles[i * 6 + 3] = i * 2 + 1;
			triangles[i * 6 + 4] = i * 2 + 3;
			triangles[i * 6 + 5] = i * 2 + 2;
			}
		}
	mesh.Clear();
	mesh.vertices = vertices;
	mesh.triangles = triangles;
	collider.SetPath(0, outline);
	}

public void ChangeTrailMaterial(Material m)
	{
	trailMaterial.mainTexture = m.mainTexture;
	}
}
