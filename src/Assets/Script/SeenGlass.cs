/*
 * Turns this object to face the tagged Player while the player is inside its trigger. Entering
 * sets See, Update calls LookAt each frame while See holds, and leaving clears it and applies one
 * rotation step of at most step degrees back toward the rotation recorded in Awake.
 */
using UnityEngine;

public class SeenGlass : MonoBehaviour
{
    [SerializeField] private GameObject Player;
    [SerializeField] private bool See;
    [SerializeField] private Vector3 StartRot;
    [SerializeField] private float step;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            See = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            See = false;

            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(StartRot), step);
        }
    }

    private void Update()
    {
        if (See)
        {
            transform.LookAt(Player.transform.position);
        }
    }

    private void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        StartRot = transform.eulerAngles;
    }
}
