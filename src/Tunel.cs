/*
 * Scrolls an endless tunnel of nine frames stacked along a parent node's local Y axis, one block
 * length apart. UpdateCustom moves the node by speed each frame and, once it passes one block
 * either way, shifts it back by a block so the motion appears continuous. StartCustom must run
 * first to fetch the frames from ItemManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tunel : MonoBehaviour {

	public List <GameObject> framesTunel;
	public Transform tunel_node;

	private const int COUNT_TUNELS_ALL = 9;
	private const int COUNT_TUNELS_UPPER = 2;
	private const float SIZE_BLOCK_ROOM = 37.9080f;

	public void StartCustom () {
		framesTunel = new List<GameObject> ();
		CreateTunels ();
	}
	
	public void UpdateCustom (float speed) {	
		tunel_node.localPosition += Vector3.up*speed*Time.deltaTime;
		CheckTunelBlock ();
	}

	private void CheckTunelBlock ()
	{
		// Wraps by one block per call and also zeroes x and z: y = 38.0 becomes 38.0 − 37.908 =
		// 0.092.
		if (tunel_node.localPosition.y >= SIZE_BLOCK_ROOM) {
			tunel_node.localPosition = Vector3.up * (tunel_node.localPosition.y - SIZE_BLOCK_ROOM);
			ResetFrameTunel();
		} else if (tunel_node.localPosition.y <= -SIZE_BLOCK_ROOM) {
			tunel_node.localPosition = Vector3.up * (tunel_node.localPosition.y + SIZE_BLOCK_ROOM);
			ResetFrameTunel();
		}
	}

	private void CreateTunels () {
		for (int i=0;i<COUNT_TUNELS_ALL;i++)
		{
			GameObject new_frame = Singleton<ItemManager>.Instance.GetTunel();
			framesTunel.Add(new_frame);
		}
		ResetFrameTunel();
	}

	private void ResetFrameTunel () {
		for (int i=0;i<framesTunel.Count;i++)
		{
			// Indices run −2 to 6, so frames sit at local y = +75.8 and +37.9 above the node, then
			// 0 down to −227.4.
			SetFrameTunel (framesTunel[i],i-COUNT_TUNELS_UPPER);
		}
	}

	private void SetFrameTunel (GameObject frameTunel, int index) {
		frameTunel.transform.SetParent(tunel_node);
		// Rotation and scale are reset so every frame lines up in the node's own space.
		frameTunel.transform.localPosition = -Vector3.up*index*SIZE_BLOCK_ROOM;
		frameTunel.transform.localEulerAngles = Vector3.zero;
		frameTunel.transform.localScale = Vector3.one;
	}
}
