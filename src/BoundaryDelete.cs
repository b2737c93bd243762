/*
 * Acts on colliders that leave this object's 2D trigger. Pooled enemy bullets are deactivated and
 * other enemy bullets are destroyed; enemies are stopped and deactivated; Bullet-tagged objects
 * get no handling. An AudioSource on the same object, if there is one, is cached in Awake and
 * played in Start.
 */
using UnityEngine;


public class BoundaryDelete : MonoBehaviour {
    private AudioSource audio;
    private void Awake()
    {
        if (GetComponent<AudioSource>() != null)
        {
            audio = GetComponent<AudioSource>();
        }
    }
    private void Start()
    {
        if (GetComponent<AudioSource>() != null)
        {
            audio.Play();
        }
       
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Bullet")
        {
           
        }
        else if(other.tag=="EnemyBullet")
        {
            // Bullets with a DandohMove, or in a pattern that has one, are pooled, so they are
            // deactivated rather than destroyed.
            if (other.gameObject.transform.parent != null && (other.GetComponent<DandohMove>() != null || other.transform.parent.GetComponent<DandohMove>() != null))
            {
                other.gameObject.transform.gameObject.SetActive(false);
            }
            else if (other.gameObject.transform.parent != null && other.transform.parent.GetComponent<DandohMove>() == null)
            {
                // Reached only when neither the bullet nor its parent has DandohMove, so the
                // bullet is destroyed instead of deactivated.
                Destroy(other.gameObject);
            }
            else if(other.gameObject.transform.parent == null)
            {
                Destroy(other.gameObject);
            }
                             
        }
        else if(other.tag=="Enemy")
        {
            // Every Enemy-tagged object that exits must carry EnemyMove, or this line throws
            // before the deactivation.
            other.gameObject.GetComponent<EnemyMove>().enabled = false;
            other.gameObject.SetActive(false);
        }
        // Runs after every exit of any tag, so each object leaving starts an unload of assets that
        // are no longer referenced.
        Resources.UnloadUnusedAssets();
    }
}
