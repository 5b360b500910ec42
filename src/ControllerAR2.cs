/*
 * Moves player two's car in multiplayer along an iTween path, step for step like ControllerAR1. It
 * uses its own statics, MaxSpeed2 and Acceleration2, which CarScriptAR2 rewrites, so player one's
 * limits never reach this car. Speed changes only while CarScriptAR2.fuoriPista2 is false and
 * groundedAR2 is true, and it rises while IntefacciaTouchMulti2.imAccelerating2 is set. Each
 * Update places and turns the car first, then updates speed and fall, and advances pathPosition
 * last.
 */
using UnityEngine;

public class ControllerAR2 : MonoBehaviour        //Movimento dell'auto del giocatore due lungo il path (multigiocatore).
{
    public Transform[] controlPath;               //Array di transform che descrivono la traiettoria del path.
    public Transform character;                   //Transform per la posizione della macchina.
    float pathPosition;                           //Posizione corrente dell'auto lungo il path.
    RaycastHit hit;                               //Usato per il raycast.
    float yVelocita;                              //Velocità lungo y per la gravità.

    public float Speed;                           //Velocità dell'auto.
    public static float MaxSpeed2 = 0.08f;        //Velocità massima, riscritta da CarScriptAR2 ad ogni passo fisico.
    public static float Acceleration2 = 0.05f;    //Accelerazione, riscritta da CarScriptAR2 ad ogni passo fisico.
    float rayLength = 5f;                         //Lunghezza massima del raycast verso il piano.
    float lookAheadAmount = 0.01f;                //Lettura anticipata del path per orientare l'auto in curva.
    public float inertia = 2;                     //Inerzia: smorza la velocità quando non si accelera.
    Vector3 floorPosition;                        //Posizione dell'auto sul piano.
    float gravity = .5f;                          //Valore di gravità.

    void OnDrawGizmos()                           //Disegna il path nella scena.
    {
        iTween.DrawPath(controlPath, Color.blue);
    }
    void Start()
    {
        foreach (Transform car in character)
        {
            // Layer 2 is skipped by Unity's default raycast. Only direct children of character get
            // it, and deeper descendants keep their layer.
            car.gameObject.layer = 2;             //Il layer 2 esclude l'auto dal raycast.
        }
    }
    void Update()
    {
        FindFloorAndRotation();                   //Posizione sul path e orientamento dell'auto.
        MoveCharacter();                          //Calcolo della velocità e della gravità.
        // Speed is in path fractions per second: at MaxSpeed2's default of 0.08, a lap lasts 12.5
        // seconds.
        pathPosition += Time.deltaTime * Speed;   //Avanza lungo il path.
    }
    void FindFloorAndRotation()                   //Calcola la posizione dell'auto sul path e il suo orientamento in curva.
    {
        // Laps wrap through the remainder: 1.9 and 0.9 give the same point.
        float offsetPathPosition = pathPosition % 1f;   //Posizione sul path in %.

        Vector3 pointOnPath = iTween.PointOnPath(controlPath, offsetPathPosition);
        // The look-ahead point must stay within 0 and 1. Otherwise the car keeps the heading of
        // its last turn.
        if (offsetPathPosition - lookAheadAmount >= 0 && offsetPathPosition + lookAheadAmount <= 1)  //Il punto anticipato deve restare sul path.
        {
            Vector3 rotationTarget = iTween.PointOnPath(controlPath, offsetPathPosition + lookAheadAmount);
            character.LookAt(rotationTarget);      //Orienta l'auto verso il punto successivo del path.
            float yRot = character.eulerAngles.y;
            character.eulerAngles = new Vector3(0, yRot, 0);  //Tiene solo la rotazione lungo y.
        }
        // Without a hit, the car stays over its last floor point, or the zero vector if there has
        // never been one.
        if (Physics.Raycast(pointOnPath, -Vector3.up, out hit, rayLength))  //Raggio verso il basso per trovare il piano sotto il path.
        {
            Debug.DrawRay(pointOnPath, -Vector3.up * hit.distance);
            floorPosition = hit.point;             //Posizione sul piano.
        }
    }
    void MoveCharacter()                          //Accelerazione, inerzia e gravità.
    {
        // While the car is airborne but on track, this block is skipped and Speed keeps its value.
        if (CarScriptAR2.fuoriPista2 == false && CarScriptAR2.groundedAR2 == true)  //Solo se l'auto è in pista e a contatto col piano.
        {
            // Only player two's accelerate input, imAccelerating2, drives this car.
            if (IntefacciaTouchMulti2.imAccelerating2 == true)
            {
                if (Speed < MaxSpeed2)
                {
                    // With the defaults, 0.05 per second reaches MaxSpeed2 of 0.08 after 1.6
                    // seconds.
                    Speed = Speed + (Acceleration2 * Time.deltaTime);   //L'auto procede in avanti.
                }
                if (Speed > MaxSpeed2)
                {
                    // Speed is pulled back to MaxSpeed2 when the step overshoots or CarScriptAR2
                    // lowers the limit.
                    Speed = MaxSpeed2;                                  //Finito il boost torna alla velocità massima normale.
                }
            }
            else if (Speed > 0)
            {
                // With inertia 2, coasting from 0.08 ends after 0.04 seconds.
                Speed = Speed - inertia * Time.deltaTime;              //L'auto smorza la velocità per inerzia.
            }
            if (Speed < 0)
            {
                Speed = 0;                                             //Nessuna retromarcia.
            }
        }
        // Off track always wins: Speed is zeroed even if the block above raised it.
        if (CarScriptAR2.fuoriPista2 == true)  //Fuori pista l'auto resta ferma.
        {
            Speed = 0;
        }
        // Gravity builds the fall speed per second, but the fall itself is applied once per frame.
        yVelocita += gravity * Time.deltaTime;    //Gravità lungo l'asse y.
        // Landing below the floor snaps the car up and clears the fall speed, so a grounded car
        // never sinks.
        character.position = new Vector3(floorPosition.x, character.position.y - yVelocita, floorPosition.z);
        if (character.position.y < floorPosition.y)   //L'auto non scende sotto il piano.
        {
            character.position = new Vector3(floorPosition.x, floorPosition.y, floorPosition.z);
            yVelocita = 0;                        //A terra la caduta riparte da ferma.
        }
    }
}
