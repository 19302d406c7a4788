/*
 * Unity component exposing one public integer field, occupied, set per object.
 */
using UnityEngine;
[System.Serializable]
public class Buildingjs  : MonoBehaviour{

public int occupied;

}
