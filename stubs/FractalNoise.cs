// Stand-in for FractalNoise, the fractal noise that SmoothRandom samples (from Unity's Procedural Examples,
// not to be had here): real noise, a hybrid multifractal sum of octaves of 2D gradient noise.
using System;

public class FractalNoise
{
	float[] exponents;
	float lacunarity, octaves;
	int[] perm = new int[512];

	public FractalNoise(float inH, float inLacunarity, float inOctaves)
	{
		lacunarity = inLacunarity;
		octaves = inOctaves;
		// Each octave's weight falls with its frequency: frequency^-H.
		exponents = new float[(int)octaves + 1];
		float frequency = 1;
		for (int i = 0; i < exponents.Length; i++)
		{
			exponents[i] = (float)Math.Pow(frequency, -inH);
			frequency *= lacunarity;
		}
		System.Random random = new System.Random(0);
		for (int i = 0; i < 256; i++)
			perm[i] = i;
		for (int i = 255; i > 0; i--)
		{
			int j = random.Next(i + 1), t = perm[i];
			perm[i] = perm[j];
			perm[j] = t;
		}
		for (int i = 0; i < 256; i++)
			perm[256 + i] = perm[i];
	}

	/// <summary>Octaves added with a weight that follows the signal so far: smooth low areas, rough high ones.</summary>
	public float HybridMultifractal(float x, float y, float offset)
	{
		float result = (Noise(x, y) + offset) * exponents[0];
		float weight = result;
		x *= lacunarity;
		y *= lacunarity;
		int i;
		for (i = 1; i < (int)octaves; i++)
		{
			if (weight > 1)
				weight = 1;
			float signal = (Noise(x, y) + offset) * exponents[i];
			result += weight * signal;
			weight *= signal;
			x *= lacunarity;
			y *= lacunarity;
		}
		float remainder = octaves - (int)octaves;
		if (remainder != 0)
			result += remainder * Noise(x, y) * exponents[i];
		return result;
	}

	/// <summary>Gradient noise in about -1..1, 0 on every integer point.</summary>
	float Noise(float x, float y)
	{
		int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
		float xf = x - xi, yf = y - yi;
		xi &= 255;
		yi &= 255;
		float u = Fade(xf), v = Fade(yf);
		float a = Lerp(u, Grad(perm[perm[xi] + yi], xf, yf), Grad(perm[perm[xi + 1] + yi], xf - 1, yf));
		float b = Lerp(u, Grad(perm[perm[xi] + yi + 1], xf, yf - 1), Grad(perm[perm[xi + 1] + yi + 1], xf - 1, yf - 1));
		return Lerp(v, a, b);
	}

	static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
	static float Lerp(float t, float a, float b) { return a + t * (b - a); }

	static float Grad(int hash, float x, float y)
	{
		switch (hash & 3)
		{
			case 0: return x + y;
			case 1: return -x + y;
			case 2: return x - y;
			default: return -x - y;
		}
	}
}
