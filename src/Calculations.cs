using UnityEngine;
using System.Collections.Generic;


public static class Calculations {


	/// <summary>
	/// Returns [min, max] as damage minus and plus 30 percent; 100 gives [70, 130].
	/// </summary>
	public static float [] GetDamageRange(float damage){
		return new float[]{ damage*0.7f, damage*1.3f };
	}

	public static float GetDamageFromRange(float [] damageRange, float critChanse, out bool didCrit){
        // Zero is special-cased to avoid dividing by zero. Otherwise critChanse 0.2 gives 1 / 0.2 =
        // 5, so a roll of 0 to 5 crits only on 5, one time in six; 0.05 gives 20.
        int critAbility = critChanse == 0 ? 10 : (int)(1 / critChanse);

        didCrit = Random.Range(0, critAbility+1) == critAbility;
        float randomDamage = Random.Range((int)damageRange[0], (int)damageRange[1]);

        // A crit always deals the top of the range.
        return didCrit ? damageRange[1] : randomDamage;
	}

    public static bool IsObjectNear(Vector3 posOne, Vector3 posTwo, float maxDistance){

        if (Vector3.Distance(posOne, posTwo) <= maxDistance)
            return true;

        return false;
    }

	/// <summary>
	/// Gets a the Degree Angle and Direction between the a towards b
	/// </summary>
	/// <returns>The signed angle postive for counter-clock wise, negative for clockwise</returns>
	/// <param name="a">From point.</param>
	/// <param name="b">To point.</param>
	/// <param name="signedType">Degree has to be calcualted around this axis, view: SignedAngelType</param>
	public static float GetSignedAngle( Vector3 a, Vector3 b, SignedAngelType signedType )
	{
		// Vector3.Angle is unsigned, 0 to 180; the sign comes from the chosen component of the
		// cross product.
		float angle = Vector3.Angle( a, b );
		
        switch (signedType)
        {
            case SignedAngelType.x:
                return angle * Mathf.Sign(Vector3.Cross( a, b ).x);
            
            case SignedAngelType.y:
                return angle * Mathf.Sign(Vector3.Cross( a, b ).y);

            default:
                return angle * Mathf.Sign(Vector3.Cross( a, b ).z);
        }
	}

    public enum SignedAngelType {x,y,z };


    public static Transform FindDeepChild(this Transform parent, string childName, bool getDisabled = true){

        // The result includes parent itself; the first name match in hierarchy order wins, and
        // null is returned when none matches.
        Transform [] childs = parent.GetComponentsInChildren<Transform>(getDisabled);
        for (int i = 0; i < childs.Length; i++)
        {
            if (childs[i].name == childName)
                return childs[i];
        }

        return null;
    }

	public static List<Transform> FindDeepChilds(Transform parent, string childName, bool getDisabled){

        List<Transform> listChils = new List<Transform>();
		Transform [] childs = parent.GetComponentsInChildren<Transform>(getDisabled);
		for (int i = 0; i < childs.Length; i++)
		{
			if (childs[i].name == childName)
                listChils.Add(childs[i]);
		}

		return listChils;
	}

}
