/*
 * Plays the assigned Animator's Death state when a collider tagged Glass enters this object's
 * trigger.
 */
using UnityEngine;

public class SeenMe : MonoBehaviour
{
    [SerializeField] private Animator anim;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Glass"))
        {
            anim.Play("Death");

            Debug.Log("Ok");
        }
    }
}
