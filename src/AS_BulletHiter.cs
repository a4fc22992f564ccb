using UnityEngine;

/// <summary>
/// Base of every part that a bullet can hit. A target sends itself Suspend(true) once it is down,
/// and a suspended target takes no more hits.
/// </summary>
public class AS_BulletHiter : MonoBehaviour {

	public GameObject RootObject;
	public bool Suspended;

	// Set in Awake so that the subclasses' Start finds it.
	void Awake()
	{
		if (RootObject == null)
		{
			RootObject = this.transform.root.gameObject;
		}
	}

	// Plays the target's hit sound, where it has one.
	public void AddAudio(Vector3 point)
	{
		if (audio != null)
		{
			audio.Play();
		}
	}

	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
	}

	void Suspend(bool suspend)
	{
		Suspended = suspend;
	}
}
