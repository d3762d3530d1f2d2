/*
 * Plays the End animation on the object tagged End, found in Awake, when something tagged Player
 * enters this trigger.
 */
using UnityEngine;

public class EndScript : MonoBehaviour
{
    [SerializeField] private Animator anim;

    private void Awake()
    {
        anim = GameObject.FindGameObjectWithTag("End").GetComponent<Animator>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            anim.Play("End");
        }
    }
}
