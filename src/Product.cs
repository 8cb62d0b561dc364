/*
 * Serializable record for one catalogue entry, filled in the inspector and copied by
 * ProductsManager into the list item with the same index.
 */
using UnityEngine;

[System.Serializable]

public class Product
{
    [SerializeField]
    public string name;
    [SerializeField]
    public float price;
    [SerializeField]
    public string description;
    [SerializeField]
    public string categorie;
    [SerializeField]
    public Sprite sprite;
}
