/*
 * Carries a request or reply between controllers: kind, index, object.
 */
using UnityEngine;

public class CharDetails
{
    public int detailType;
    public int index;
    public GameObject obj;
}
