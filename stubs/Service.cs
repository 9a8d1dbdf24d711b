// Stand-in for the ad service: it prints the request for a reward video, shows none and grants nothing.
using System;
using UnityEngine;

public class Service : MonoBehaviour
{
    public void CallVideo(int first, int second) => Console.WriteLine(name + " video requested (" + first + ", " + second + "): no video here, no reward");
}
