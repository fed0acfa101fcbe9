/*
 * Moves a map icon with the Vertical and Horizontal axes and shows a running travel distance in a
 * text field. On start it restores the position saved in StaticManager.mapPos unless that position
 * is the zero vector. Moving needs StaticManager.iconMove, while counting distance only needs the
 * in-game menu to be inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class Navigation : MonoBehaviour {

    public Text distanceText;

    private float _distance;

    private float _verticalValue;
    private float _horizontalValue;

    public float iconSpeed = 10.0f;

    void Start()
    {
        if(StaticManager.mapPos != new Vector3(0.0f, 0.0f, 0.0f))
        {
            this.transform.position = StaticManager.mapPos;
        }
    }

    // Update is called once per frame
    void Update () {
        Movement();
        CalculateDistanceTraveled();
        // The int cast binds before the division: a distance of 57.9 becomes 57, and 57 / 10 shows
        // 5 km.
        distanceText.text = (int)_distance / 10 + " km";
    }

    
    void Movement()
    {
        if (StaticManager.iconMove)
        {
            this.transform.Translate(0, Input.GetAxis("Vertical") * iconSpeed * Time.deltaTime, 0);
            this.transform.Translate(Input.GetAxis("Horizontal") * iconSpeed * Time.deltaTime, 0, 0);
        }
    }

    void CalculateDistanceTraveled()
    {
        if (!StaticManager.inGameMenuActive)
        {
            _verticalValue = Input.GetAxis("Vertical") * iconSpeed * Time.deltaTime;
            _horizontalValue = Input.GetAxis("Horizontal") * iconSpeed * Time.deltaTime;
            // Taking absolute values makes left and down count as travel too. Summing both axes
            // gives a city-block distance, so diagonal input adds more than its straight-line
            // length.
            if (_verticalValue < 0)
            {
                _verticalValue *= -1;
            }
            if (_horizontalValue < 0)
            {
                _horizontalValue *= -1;
            }
            _distance += _verticalValue;
            _distance += _horizontalValue;

        }
    }
}
