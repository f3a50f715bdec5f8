/*
 * Deactivating this object destroys it instead of leaving it reusable.
 */
using UnityEngine;

public class EatenCoinController : MonoBehaviour {
    private void OnDisable() {
        Destroy(gameObject);
    }
}
