using UnityEngine;

/// <summary>
/// Marks the shop panel; ShopButtonUI closes it after a paid purchase.
/// </summary>
public class ShopUI : MonoBehaviour
{
}
