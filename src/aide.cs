/*
 * Each time the object is clicked, creates one new copy of prefabfleur.
 */
using System;
using UnityEngine;

public class aide : MonoBehaviour
{
    public GameObject prefabfleur;

    /// <summary>
    /// Fires only when the mouse is pressed and then released over this same collider.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        UnityEngine.Object.Instantiate(this.prefabfleur);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
