/*
 * Declares only empty Start, Update and Main methods.
 */
using UnityEngine;

[System.Serializable]
public partial class mainhelp : MonoBehaviour {
	
	public virtual void Start() {}
	public virtual void Update() {}
	
	public virtual void Main() {}
}
