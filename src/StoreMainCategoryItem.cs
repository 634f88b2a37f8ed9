/*
 * A store category button. InitCategory sets its sprite and label and remembers the name. A click
 * then passes that name and the button to whoever subscribed to onCategory.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StoreMainCategoryItem : MonoBehaviour
{
    public delegate void OnCategory(string category, Button btn);
    public OnCategory onCategory;
    public Button btn_Category; 
    [SerializeField] private Text txt_CategoryName;
    private String category;
    private void Awake()
    {
        btn_Category.onClick.AddListener(OnCategoryClick);
    }

    public void InitCategory(Sprite spr, string name)
    {
        btn_Category.image.sprite = spr;
        txt_CategoryName.text = name;
        category = name;
    }
    private void OnCategoryClick()
    {
        // A click before InitCategory passes a null category; with no subscriber nothing happens.
        if (onCategory != null)
        {
            onCategory(category, btn_Category);
        }
    }

    public string GetCategory()
    {
        return category;
    }
}
