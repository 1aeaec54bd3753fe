/*
 * Contract requiring implementers to expose a read-only long identifier.
 */
using UnityEngine;



public interface ISecretData
{
	long IdForSecret { get; }
}
