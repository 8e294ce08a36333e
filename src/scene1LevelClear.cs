/*
 * Declares only an empty Main method, adding no per-frame behaviour.
 */
using UnityEngine;

[System.Serializable]
public partial class scene1LevelClear : MonoBehaviour {
	
	public virtual void Main() {}
}
