// Stands in for the Unity engine's UnityScript.Lang.Array: a list of any values.
// Not the engine: a plain replacement with only the members that the scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang {

	public class Array {
		readonly List<object> items = new List<object> ();

		public void Add (object item) {
			items.Add (item);
		}

		public void Clear () {
			items.Clear ();
		}

		public IEnumerator GetEnumerator () {
			return items.GetEnumerator ();
		}
	}
}
