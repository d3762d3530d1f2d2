/*
 * Types fullText into this object's TextMeshPro label one character at a time, then loads the
 * scene at build index 1.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TextTyper : MonoBehaviour
{
    public float typingSpeed = 0.05f;
    public string fullText;
    private TextMeshProUGUI textMeshPro;

    void Start()
    {
        textMeshPro = GetComponent<TextMeshProUGUI>();
        StartCoroutine(TypeText());
        Cursor.visible = false;
    }

    IEnumerator TypeText()
    {
        textMeshPro.text = ""; // Очищаем текст в начале анимации

        foreach (char letter in fullText)
        {
            textMeshPro.text += letter;
            // Each character waits typingSpeed seconds, so 40 characters at 0.05 take about 2
            // seconds before the scene loads.
            yield return new WaitForSeconds(typingSpeed);
        }

        SceneManager.LoadScene(1);
    }
}
