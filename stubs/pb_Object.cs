// A plain stand-in for ProBuilder's pb_Object: it holds its vertices and a mesh built from them.
using UnityEngine;

public class pb_Object : MonoBehaviour
{
	public Vector3[] vertices = new Vector3[0];
	public Vector3[] mesh;

	// Rebuilds the mesh from the vertices.
	public void Verify ()
	{
		mesh = (Vector3[])vertices.Clone();
	}
}
