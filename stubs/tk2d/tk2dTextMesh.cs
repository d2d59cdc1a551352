// Stand-in for tk2d's tk2dTextMesh: a text mesh; ForceBuild commits the set text to the mesh.
using UnityEngine;

[StandIn]
public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public string builtText = "";

	public void ForceBuild()
	{
		builtText = text;
	}
}
