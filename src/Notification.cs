/*
 * Adds no members to BaseIOSFeaturePreview, so it only inherits its behaviour.
 */
using UnityEngine;

public class Notification : BaseIOSFeaturePreview {
}
