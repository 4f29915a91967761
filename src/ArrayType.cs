/// <summary>
/// Eight value kinds, from numbers to Unity vectors and colors; serializable.
/// </summary>
[System.Serializable]
public enum ArrayType {
	Float,
	Int32,
	Bool,
	String,
	Vector2,
	Vector3,
	Quaternion,
	Color
}
