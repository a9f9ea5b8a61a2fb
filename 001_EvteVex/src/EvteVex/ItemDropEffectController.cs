using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Flies a picked-up item's effect to the player who picks it up: it rises at SphereUpSpeed,
    /// which fades as it goes, while closing in on the target at Speed units a second, aimed
    /// TargetoffY above the target's root. On arrival the effect is switched off for its pool.
    /// </summary>
    public class ItemDropEffectController : MonoBehaviour
    {
        public GameObject TargetObj;
        public float Speed;
        public float SphereUpSpeed;
        public float TargetoffY;

        private float mUpSpeed = -1f;

        void OnEnable()
        {
            mUpSpeed = -1f;
        }

        void Update()
        {
            if (TargetObj == null)
                return;
            if (mUpSpeed < 0f)
                mUpSpeed = SphereUpSpeed;

            Vector3 target = TargetObj.transform.position + new Vector3(0f, TargetoffY, 0f);
            Vector3 pos = transform.position;
            Vector3 to = target - pos;
            float step = Speed * Time.deltaTime;
            if (to.magnitude <= step)
            {
                transform.position = target;
                gameObject.SetActive(false);
                return;
            }
            transform.position = pos + to.normalized * step + Vector3.up * (mUpSpeed * Time.deltaTime);
            mUpSpeed = Mathf.Max(0f, mUpSpeed - Speed * Time.deltaTime);
        }
    }
}
