/*
 * Collects public methods that load the scenes at build index 1, 2 or 3, hide the assigned
 * ObjEnabled object, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitcher : MonoBehaviour
{
    [SerializeField] GameObject ObjEnabled;

    public void SceneSwi()
    {
        SceneManager.LoadScene(1);
    }
    public void SceneSwiOne()
    {
        SceneManager.LoadScene(2);
    }

    public void EnabledObj()
    {
        ObjEnabled.SetActive(false);
    }

    public void SceneSwiEnd()
    {
        SceneManager.LoadScene(3);
    }

    public void Exit()
    {
        Application.Quit();
    }

}
