/*
 * Sets mc.isHitLion while a collider tagged lionTag overlaps this trigger, and clears it again
 * when that collider leaves.
 */
using UnityEngine;

public class hit_lion : MonoBehaviour {
	public static hit_lion instance;
	public FemaleCivilians fc;
	public MaleCivilian01 mc;
	void Start () {
		instance = this;
	}

	void OnTriggerEnter( Collider col){
		if (col.gameObject.tag == "lionTag") {
			mc.isHitLion = true;
		}
	}
		void OnTriggerExit( Collider col){
			if (col.gameObject.tag == "lionTag") {
				mc.isHitLion = false;
			}
		}
	}
