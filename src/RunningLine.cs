/*
 * Scrolls a UI Text that is wider than its rect by dropping words from the front. A coroutine
 * waits timePause, then removes countWords leading words while the text overflows. Once the
 * remainder fits, it restores the full string and waits again. The full string is captured on
 * enable and written back on disable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//по тексту бежит строка
public class RunningLine : MonoBehaviour
{
    public Text text;
    public float speedDelete;
    public float timePause;
    public int countWords;

    private string SelectPathFullName;
    private string ShiftName;
    private Coroutine StartCor;

    private void Start()
    {
        SelectPathFullName = text.text;
    }

    //запускаем корутин при StartCor==null
    private void Update()
    {
        if (StartCor == null)
        {
            StartCor = StartCoroutine(ShiftText());
        }
    }

    private void OnEnable()
    {
        SelectPathFullName = text.text;
        ShiftName = text.text;
        StartCor = StartCoroutine("ShiftText");
    }

    private void OnDisable()
    {
        text.text = SelectPathFullName;
    }

    //бежит строка по тексту
    private IEnumerator ShiftText()
    {
        while (true)
        {
            yield return new WaitForSeconds(timePause);

            //если ширина текст больше ширины окна, то
            if (text.preferredWidth > text.rectTransform.rect.width)
            {
                //текст обновляем countWords раз
                for (int i = 0; i < countWords; i++)
                {
                    //убираем слово впереди
                    text.text = text.text.Remove(0, text.text.IndexOf(" ") + 1);
                }
            }
            //и возвращаемся в начало
            else
            {
                text.text = SelectPathFullName;
                yield return new WaitForSeconds(timePause);
            }
        }
    }
}
