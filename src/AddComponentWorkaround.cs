/*
 * Extension methods add a component to a GameObject, but first throw ArgumentException if the type
 * is RectTransform or a UIBehaviour and the object lacks a RectTransform.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public static class AddComponentWorkaround {
	public static Component AddComponent_(this GameObject go, Type type) {
		CheckIsValid(go, type);
		return go.AddComponent(type);
	}

    public static T AddComponent_<T>(this GameObject go) where T : Component {
		CheckIsValid(go, typeof(T));
        return go.AddComponent<T>();
    }

	private static void CheckIsValid(GameObject go, Type type) {
		// IsSubclassOf is false for the type itself, so UIBehaviour needs its own equality test.
		bool isUIComponent = type == typeof (RectTransform) || type == typeof (UIBehaviour) || type.IsSubclassOf (typeof (UIBehaviour));
		bool hasRectTransform = go.GetComponent<RectTransform> () != null;
		if (isUIComponent && !hasRectTransform)
			throw new ArgumentException ("Can't add the UI component " + type + " to " + go.name + ", which has no RectTransform");
	}

}
