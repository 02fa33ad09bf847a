/*
 * Same display flow as the NGUI manager, but writing to UGUI Text and Slider components; the grade
 * is shown without zero padding.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserInfoUGUIManager : UserInfoNGUIManager
{
    protected override void ShowNameInfo(object data)
    {
        userName.GetComponent<Text>().text = data.ToString();
    }

    protected override void ShowCoinsInfo(object data)
    {
        coins.GetComponent<Text>().text = data.ToString();
    }

    protected override void ShowGradeInfo(object data)
    {
        grade.GetComponent<Text>().text = data.ToString();
    }
    protected override void ShowEmpiricalInfo(object data)
    {

        // As in the base class, data is ignored and the value is re-read from the facade.
        empirical.GetComponent<Slider>().value = GSM.GetEmpirical();
    }

}
