/*
 * Component whose Start, Update and Main are empty, so it adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class StartGameButtonjs : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
