// Stand-in for the game's DynamicBone component (not served by any registry here): the settings that
// the skin manager sets, and no physics.
using System.Collections.Generic;
using UnityEngine;

public class DynamicBone : MonoBehaviour
{
    public enum FreezeAxis { None, X, Y, Z }

    public Transform m_Root;
    public float m_Damping;
    public AnimationCurve m_DampingDistrib;
    public float m_DistanceToObject;
    public AnimationCurve m_DistanceToObjectDistrib;
    public float m_Elasticity;
    public AnimationCurve m_ElasticityDistrib;
    public float m_Friction;
    public AnimationCurve m_FrictionDistrib;
    public float m_Radius;
    public AnimationCurve m_RadiusDistrib;
    public float m_Stiffness;
    public Vector3 m_Force;
    public Vector3 m_Gravity;
    public Vector3 m_Inert;
    public List<Transform> m_Exclusions;
    public FreezeAxis m_FreezeAxis;
}
