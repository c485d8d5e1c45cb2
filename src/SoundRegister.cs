/*
 * Registers this object's AudioSource with SoundHandler under the configured sound id.
 */
using UnityEngine;

public class SoundRegister : MonoBehaviour
{
	[SerializeField]
	SoundHandler.SoundId soundId;

	void Start ()
	{
		SoundHandler.RegisterSound (soundId, GetComponent<AudioSource>(), this);
	}
}
