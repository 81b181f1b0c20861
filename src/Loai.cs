/*
 * Six symbols numbered 1 to 6, cast to int as per-symbol bet keys.
 */
using UnityEngine;
public enum Loai
{
	Bau=1,
	Ca =2,
	Cua =3,
	Ga =4,
	Nai=5,
	Tom=6
}
