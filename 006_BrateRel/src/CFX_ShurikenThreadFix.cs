/*
 * Holds emission off on all child particle systems during the enable frame, then on the next frame
 * turns emission back on and plays each system with its children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {
	
	private ParticleSystem[] systems;

    private void OnEnable() {
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in systems) {
			ps.enableEmission = false;
		}
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame () {
		yield return null;
		foreach (ParticleSystem ps in systems) {
			ps.enableEmission = true;
			ps.Play(true);
		}
	}

}
