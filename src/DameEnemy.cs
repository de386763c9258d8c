/*
 * Interface of three damage-style calls, each taking an int amount.
 */
using UnityEngine;

public interface DameEnemy 
{
	void Bullet22(int dame);
	void Bullet43(int dame);
	void Buller3zoka(int dame);
}
