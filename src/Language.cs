/*
 * One text entry: an ID plus its string in five language fields.
 */
using UnityEngine;

[SerializeField]
public class Language
{
    public string ID;
    public string en;
    public string fr;
    public string es;
    public string ge;
    public string ar;
}
