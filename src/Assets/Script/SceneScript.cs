/*
 * Rotates this object from mouse movement and offers a method that loads the scene at build index
 * 2; Start frees and shows the cursor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneScript : MonoBehaviour
{
    [SerializeField] private float x;
    [SerializeField] private float y;
    [SerializeField] private float speed;
    [SerializeField] private float xCam;
    [SerializeField] private float yCam;

    void Start()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    void Update()
    {
        x = Input.GetAxis("Mouse X") * speed;
        y = Input.GetAxis("Mouse Y") * speed;

        xCam += x;
        yCam -= y;

        xCam = Mathf.Clamp(xCam, -18f, 0f);
        yCam = Mathf.Clamp(yCam, -90f, 40f);

        // The totals are accumulated and clamped, so yaw stays between -18 and 0 degrees and pitch
        // between -90 and 40.
        transform.rotation = Quaternion.Euler(new Vector2(yCam, xCam));
    }

    public void NextScene()
    {
        SceneManager.LoadScene(2);
    }
}
