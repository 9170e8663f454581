// Replacement for the Signal inspector callback: [Signal] marks the methods a button may call, and a Signal field names the object and method it calls.
using System;
using UnityEngine;

[Serializable]
public class Signal : Attribute {
	public GameObject target;
	public string method;

	public void Invoke() {
		target.SendMessage(method);
	}
}
