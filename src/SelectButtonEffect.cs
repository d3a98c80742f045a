/*
 * Highlights a button while this GameObject is enabled and clears the highlight on disable, by
 * swapping sprites or, when selectedColors is set, by changing colour. It also makes this object
 * the EventSystem's current selection, and can mark one of several inner buttons as selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectButtonEffect : MonoBehaviour, IEventSystemHandler
{
    public Sprite selectSprite, deselectSprite;
    public Image selectedButton;

    public bool selectButtonInside;
    public Image[] buttonsInside;

    public bool selectedColors;
    public Color selectColor, deselectColor;

    //close panel?
    public bool closePanelOnDisable;

    //событие текущей системы OnEnable
    void OnEnable()
    {
        if(!selectedColors)
            selectedButton.sprite = selectSprite;
        else
            selectedButton.color = selectColor;

        if (selectButtonInside)
            SelectButtonInside(0);

        Button btn = selectedButton.GetComponent<Button>();
        // Selects this GameObject rather than selectedButton's, and only when an EventSystem
        // exists.
        if (EventSystem.current != null)
            EventSystem.current.SetSelectedGameObject(gameObject);
    }

    //снимаем выделение с кнопки
    private void OnDisable()
    {
        if (closePanelOnDisable)
            gameObject.SetActive(false);

        if (!selectedColors)
            selectedButton.sprite = deselectSprite;
        else
            selectedButton.color = deselectColor;

        if (EventSystem.current != null)
            EventSystem.current.SetSelectedGameObject(null);
    }


    //если выбранная кнопка внутри, то Select Button & Deselect )
    public void SelectButtonInside(int index)
    {
        // Resets every inner button to deselectSprite, then gives only the one at index
        // selectSprite. index must be within buttonsInside; OnEnable passes 0.
        if (selectButtonInside)
        {
            for (int i = 0; i < buttonsInside.Length; i++)
            {
                buttonsInside[i].sprite = deselectSprite;
            }
            buttonsInside[index].sprite = selectSprite;
        }
    }
}
