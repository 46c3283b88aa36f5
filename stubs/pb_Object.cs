// A plain stand-in for ProBuilder's pb_Object: it holds its vertices and a mesh built from them.
using System.Linq;
using UnityEngine;

public class pb_Object : MonoBehaviour
{
	public Vector3[] vertices = new Vector3[0];
	public Vector3[] mesh;

	// Rebuilds the mesh when it is missing or out of step; returns whether it was already right.
	public bool Verify ()
	{
		if (mesh != null && mesh.SequenceEqual(vertices))
			return true;
		mesh = (Vector3[])vertices.Clone();
		return false;
	}
}
