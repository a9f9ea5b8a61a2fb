/*
 * Drives three UISlider bars and the label under each. Each bar is filled with its current value
 * divided by a fixed maximum. Start shows a fixed sample set through setAllBloodFlow, and each
 * single-bar setter repeats the same two steps for one bar.
 */
using UnityEngine;
using EvteVex.Unity;

namespace EvteVex.Unity
{
    public class BloodFlowScript : MonoBehaviour
    {

        /// <summary>
        /// These maximums are the divisors for every fill. All are nonzero and nothing in this
        /// class changes them.
        /// </summary>
        float sumBloodFlow = 1005;
        float sumSkillTime = 100;
        float sumStamina = 1000;
        public UISlider bloodflowBar;
        public UISlider skillTimeBar;
        public UISlider staminaBar;

        // Use this for initialization
        void Start()
        {
            // Sample values: 805 / 1005 fills the first bar to about 0.80 with the label
            // "805/1005", and 696 / 1000 fills stamina to 0.696.
            var BloodFlow = 805;
            var SkillTime = 25.5f;
            var Stamina = 696;
            setAllBloodFlow(BloodFlow, SkillTime, Stamina);
        }

        void setAllBloodFlow(float bloodflow, float skilltime, float stamina)
        {
            // 基准（无）
            bloodflowBar.value = (float)bloodflow / sumBloodFlow;
            // The label is looked up under the bar's GameObject on every call and is not cached.
            Util.GetComponentInChildren<UILabel>(bloodflowBar.gameObject).text = bloodflow.ToString() + "/" + sumBloodFlow;
            // 心气
            skillTimeBar.value = (float)skilltime / sumSkillTime;
            Util.GetComponentInChildren<UILabel>(skillTimeBar.gameObject).text = skilltime / sumSkillTime + "%";
            // 体力
            staminaBar.value = (float)stamina / sumStamina;
            Util.GetComponentInChildren<UILabel>(staminaBar.gameObject).text = stamina + "/" + sumStamina;
        }

        void setBloodFlow(float bloodflow)
        {
            // 基准（无）
            bloodflowBar.value = (float)bloodflow / sumBloodFlow;
            Util.GetComponentInChildren<UILabel>(bloodflowBar.gameObject).text = bloodflow.ToString() + "/" + sumBloodFlow;
        }

        void setSkillTime(float skilltime)
        {
            // 心气
            skillTimeBar.value = (float)skilltime / sumSkillTime;
            Util.GetComponentInChildren<UILabel>(skillTimeBar.gameObject).text = skilltime / sumSkillTime + "%";
        }

        void setStamina(float stamina)
        {
            // 体力
            staminaBar.value = (float)stamina / sumStamina;
            Util.GetComponentInChildren<UILabel>(staminaBar.gameObject).text = stamina + "/" + sumStamina;
        }
    }
}
