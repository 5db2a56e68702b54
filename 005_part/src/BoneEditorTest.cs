/*
 * Loads the prefab at path, instantiates it, attaches a petbone component to the instance, imports
 * bones under the instance's name, sets up mixing animation and then plays the default animation,
 * in that order.
 */
using UnityEngine;

public class BoneEditorTest : MonoBehaviour 
{
	public  string path = "Skills/Model/meshes/pets/birds/p_bird_3_first";
	void Start () 
	{
		var prefab = ResLoader.Load<GameObject>(path);
		var g = GameObject.Instantiate(prefab) as GameObject;

		var pb = g.AddComponent<petbone>();
		pb.ImportBoneFile(g.name, g);
		pb.InitMixingAnimation();

        pb.PlayDefaultAnimation();
	}
}
