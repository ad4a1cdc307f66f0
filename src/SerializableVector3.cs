using System;
using UnityEngine;

/// <summary>
/// Lets a Vector3 be stored where only [Serializable] types are allowed; the implicit operators
/// convert both ways using the same three floats.
/// </summary>
[Serializable]
//convertir vector3 en quelque chose de serializable
public struct SerializableVector3
{
    /// <summary>
    /// x component
    /// </summary>
    public float x;

    /// <summary>
    /// y component
    /// </summary>
    public float y;

    /// <summary>
    /// z component
    /// </summary>
    public float z;

    /// <summary>
    /// Creates a new Vector3
    /// </summary>
    public SerializableVector3(float rX, float rY, float rZ)
    {
        x = rX;
        y = rY;
        z = rZ;
    }
    /// <summary>
    /// Uses the current culture, so 1.5 prints as 1,5 under a French locale.
    /// </summary>
    public override string ToString()
    {
        return String.Format("[{0}, {1}, {2}]", x, y, z);
    }

    public static implicit operator Vector3(SerializableVector3 rValue)
    {
        return new Vector3(rValue.x, rValue.y, rValue.z);
    }

    public static implicit operator SerializableVector3(Vector3 rValue)
    {
        return new SerializableVector3(rValue.x, rValue.y, rValue.z);
    }
}
