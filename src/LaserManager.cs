using UnityEngine;

/// <summary>
/// Removes itself as soon as any laser in the array is destroyed, and mutes its audio once the boss
/// is dead.
/// </summary>
public class LaserManager : MonoBehaviour
{
    public GameObject[]  laserArray;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        for(int i = 0; i < laserArray.Length; i++)
        {
            // Destroy is deferred, so the loop and the boss check below still finish this frame.
            if (laserArray[i] == null)
            {
                Destroy(this.gameObject);
            }
        }
        if (PlayerContorller._instance.isBossDeath)
        {
            this.GetComponent<AudioSource>().enabled = false;
            
        }
	
	}
}
