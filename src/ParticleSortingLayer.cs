/*
 * Puts this object's particle renderer on the Cloud sorting layer at start.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour {
    private void Start()
    {
        particleSystem.renderer.sortingLayerName = "Cloud";
    }
}
