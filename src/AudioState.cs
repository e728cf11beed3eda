using UnityEngine;


public enum AudioState
{
    turnOff,//关闭音效.
    turnOn,//开启音效.
}
