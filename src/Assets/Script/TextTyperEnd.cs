/*
 * Types two texts in a row into this object's TextMeshPro label, mutes sounMute between them,
 * waits five seconds after the second, then loads the scene at build index 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class TextTyperEnd : MonoBehaviour
{
    public float typingSpeed = 0.05f;
    public float typingSpeed2 = 0.05f;
    public string fullText;
    public string fullText2;
    public bool CanTwoText;
    private TextMeshProUGUI textMeshPro;
    public AudioSource sounMute;

    void Start()
    {
        textMeshPro = GetComponent<TextMeshProUGUI>();
        StartCoroutine(TypeText());
        // StartCoroutine runs the coroutine synchronously until its first yield, so this line
        // executes after that point and before the coroutine later sets CanTwoText to true.
        CanTwoText = false;
        Cursor.visible = false;
    }

    IEnumerator TypeText()
    {
        textMeshPro.text = ""; // Очищаем текст в начале анимации

        foreach (char letter in fullText)
        {
            textMeshPro.text += letter;
            yield return new WaitForSeconds(typingSpeed);
        }

        CanTwoText = true;
        sounMute.mute =true;
        if (CanTwoText)
        {
            foreach (char letter in fullText2)
            {
                // The second text is appended, so the first stays on screen.
                textMeshPro.text += letter;
                yield return new WaitForSeconds(typingSpeed2);
            }

            yield return new WaitForSeconds(5f);

            SceneManager.LoadScene(1);
        }
    }
}
