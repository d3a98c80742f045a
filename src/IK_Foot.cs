/*
 * Plants a humanoid's feet on uneven ground: Update casts a ray under each foot bone and stores a
 * smoothed target position plus a rotation tilted to the surface normal, and OnAnimatorIK passes
 * these targets to the Animator. The targets stay in fields between the two callbacks, and the IK
 * weights come from animator float parameters read on each IK pass.
 */
using UnityEngine;

public class IK_Foot : MonoBehaviour
{
    private Animator _animator;
    private Vector3 _leftFootPos;
    private Vector3 _rightFootPos;
    private Quaternion _leftFootRot;
    private Quaternion _rightFootRot;
    private float _leftFootWeight;
    private float _rightFootWeight;
    private Transform _leftFoot;
    private Transform _rightFoot;
    private float OffsetY = 0.1f;

    void Start()
    {
        _animator = GetComponent<Animator>();
        if (_animator == null)
        {
            // Destroy(this) removes only this component; the return skips the bone lookups, which
            // need an Animator.
            Destroy(this);
            return;
        }

        _leftFoot = _animator.GetBoneTransform(HumanBodyBones.LeftFoot);
        _leftFootRot = _leftFoot.rotation;
        _rightFoot = _animator.GetBoneTransform(HumanBodyBones.RightFoot);
        _rightFootRot = _rightFoot.rotation;
    }

    void Update()
    {
        var hit = new RaycastHit();

        Vector3 leftFootPos = _leftFoot.position;
        // The ray starts 0.5 above the foot and runs 1 unit, so it finds ground from 0.5 above to
        // 0.5 below the foot; on a miss the previous target is kept.
        if (Physics.Raycast(leftFootPos + Vector3.up * 0.5f, Vector3.down, out hit, 1f/* Raycast distance */))
        {
            // This blends from the animated foot, not from the last target. With a deltaTime of
            // 0.02 the factor is 0.2, so the target moves a fifth of the way toward the point
            // OffsetY above the ground; Lerp clamps the factor at 1.
            _leftFootPos = Vector3.Lerp(leftFootPos, hit.point + Vector3.up * OffsetY, Time.deltaTime * 10.0f);
            _leftFootRot = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;
        }

        Vector3 rightFootPos = _rightFoot.position;
        if (Physics.Raycast(rightFootPos + Vector3.up * 0.5f, Vector3.down, out hit, 1f/* Raycast distance */))
        {
            _rightFootPos = Vector3.Lerp(rightFootPos, hit.point + Vector3.up * OffsetY, Time.deltaTime * 10.0f);
            _rightFootRot = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;
        }
    }

    void OnAnimatorIK(int layerIndex)
    {
        _leftFootWeight = _animator.GetFloat("LeftFoot");
        _animator.SetIKPositionWeight(AvatarIKGoal.LeftFoot, _leftFootWeight);
        _animator.SetIKPosition(AvatarIKGoal.LeftFoot, _leftFootPos);
        _animator.SetIKRotationWeight(AvatarIKGoal.LeftFoot, _leftFootWeight);
        _animator.SetIKRotation(AvatarIKGoal.LeftFoot, _leftFootRot);

        _rightFootWeight = _animator.GetFloat("RightFoot");
        _animator.SetIKPositionWeight(AvatarIKGoal.RightFoot, _rightFootWeight);
        _animator.SetIKPosition(AvatarIKGoal.RightFoot, _rightFootPos);
        _animator.SetIKRotationWeight(AvatarIKGoal.RightFoot, _rightFootWeight);
        _animator.SetIKRotation(AvatarIKGoal.RightFoot, _rightFootRot);
    }
}
