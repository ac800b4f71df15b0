/*
 * Serializable record pairing a vegetable name with three sprites and a material, so Unity can
 * show and edit it in the Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseData;

namespace Base.DataAndController
{
    [System.Serializable]
    public class VegetableEntity
    {
        public string VegetableName;
        public Sprite VegetableSprite1;
        public Sprite VegetableSprite2;
        public Sprite VegetableSprite3;
        public Material VegetableMaterial;
    }
}
