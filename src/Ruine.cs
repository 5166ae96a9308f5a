/*
 * Data for a ruin placed on a tile, named Ruine with no image. It rolls a zombie chance in [0,1],
 * then draws the zombie count and the wood, iron, water and food amounts each from 0 to 4, since
 * Range's int maximum is exclusive.
 */
using System;
using UnityEngine;

public class Ruine
{
    public string name;
    public Texture2D image;

    public float chanceZombie;
    public uint nombreZombie;
    public uint wood;
    public uint iron;
    public uint water;
    public uint food;
    public Ruine()
    {
        this.name = "Ruine";
        this.image = null;
        this.chanceZombie = UnityEngine.Random.Range(0f, 1f);
        this.nombreZombie = (uint)UnityEngine.Random.Range(0, 5);
        this.wood = (uint)UnityEngine.Random.Range(0, 5);
        this.iron = (uint)UnityEngine.Random.Range(0, 5);
        this.water = (uint)UnityEngine.Random.Range(0, 5);
        this.food = (uint)UnityEngine.Random.Range(0, 5);
    }
}
