/*
 * Counts down from 600 seconds while the camera's MenuSen flag is off, shows whole seconds in the
 * Text on this object, and plays the assigned Death animation once the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    [SerializeField] private float TimeMinus;
    [SerializeField] private Animator animLose;
    [SerializeField] private Text txtLose;
    [SerializeField] private CameraScript camObj;
    private void Awake()
    {
        camObj = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraScript>();
        txtLose = GetComponent<Text>();
        TimeMinus = 600;
    }
    private void Update()
    {
        if (!camObj.MenuSen)
        {
            TimeMinus -= 1 * Time.deltaTime;

            txtLose.text = TimeMinus.ToString("F0");

        }

        if (TimeMinus <= 0)
        {
            TimeMinus = 0;

            animLose.Play("Death");
        }
    }
}
