/*
 * Drives first-person mouse look and an Escape-toggled pause menu. Update reads sensitivity from
 * the menu slider, then turns the player body horizontally and this camera vertically. The public
 * MenuSen flag is the shared pause state: PlayerMove and Timer read it to stop movement and the
 * countdown while the menu is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScript : MonoBehaviour
{
    [SerializeField] private float Sensivety;
    [SerializeField] private float MaxSensivety = 1000f;
    [SerializeField] GameObject Player;
    [SerializeField] private float Ysen;
    [SerializeField] private float X;
    [SerializeField] private float Y;
    [SerializeField] private GameObject Menu;
    [SerializeField] private GameObject MenuSliderVolume;
    [SerializeField] private GameObject MenuSliderSensivety;
    [SerializeField] private GameObject MenuButton;

    public bool MenuSen;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        Menu.SetActive(false);
        MenuSliderVolume.SetActive(false);
        MenuSliderSensivety.SetActive(false);
        // Setting maxValue first matters, because the slider clamps value to its range, so a
        // sensitivity above the old maximum would otherwise be cut down.
        MenuSliderSensivety.GetComponent<Slider>().maxValue = MaxSensivety;
        MenuSliderSensivety.GetComponent<Slider>().value = Sensivety;
        MenuButton.SetActive(false);
    }
    private void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Menu = GameObject.FindGameObjectWithTag("Menu");
        MenuSen = false;
    }

    void Update()
    {
        Sensivety = MenuSliderSensivety.GetComponent<Slider>().value;

        if (!MenuSen)
        {
            // The turn is axis times deltaTime times sensitivity, so an axis reading of 1 with a
            // 0.02 s frame and sensitivity 500 turns 10 degrees.
            X = Input.GetAxis("Mouse X") * Time.deltaTime * Sensivety;
            Y = Input.GetAxis("Mouse Y") * Time.deltaTime * Sensivety;

            Player.transform.Rotate(Vector2.up * X);
            Ysen -= Y;

            transform.localRotation = Quaternion.Euler(new Vector3(Ysen, 0f, 0f));
            Ysen = Mathf.Clamp(Ysen, -90f, 90f);
        }

        // Menu.activeInHierarchy decides which branch runs, so one Escape press opens the menu and
        // the next press closes it.
        if (Input.GetKeyDown(KeyCode.Escape) && Menu.activeInHierarchy == false)
        {
            Menu.SetActive(true);
            MenuSen = true;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            MenuSliderVolume.SetActive(true);
            MenuSliderSensivety.SetActive(true);
            MenuButton.SetActive(true);
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Menu.activeInHierarchy == true)
        {
            Menu.SetActive(false);
            MenuSen = false;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            MenuSliderVolume.SetActive(false);
            MenuSliderSensivety.SetActive(false);
            MenuButton.SetActive(false);
        }
    }
}
