using UnityEngine;

/// <summary>
/// Empty component: it has no data and no behaviour.
/// </summary>
public class Tree : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
