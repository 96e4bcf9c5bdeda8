/*
 * Holds a value as coeffizent × 10^exponent and provides arithmetic, comparison and display for it
 * through operators that forward to private methods. The value constructor and every arithmetic
 * result pass through normalize, which keeps the coefficient below 1000 and, while the exponent is
 * positive, at least 100. largerThan relies on that scaling to order values by exponent first.
 * Subtraction throws instead of producing a negative result, and every failure is raised as
 * UnityException.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BigNumber
{
    private int exponent;
    /// <summary>
    /// The represented value is coeffizent × 10^exponent, so 520 with exponent 1 stands for 5200.
    /// </summary>
    private double coeffizent;

    public BigNumber(double coeffizent, int exponent)
    {
        this.coeffizent = coeffizent;
        this.exponent = exponent;
        normalize();
    }

    /// <summary>
    /// Leaves zero at exponent 0 without calling normalize.
    /// </summary>
    public BigNumber()
    {
        this.coeffizent = 0;
        this.exponent = 0;
    }

    /// <summary>
    /// Scales the operand with the smaller exponent down by 10^difference, adds, and lets the
    /// constructor normalize. Example: 500e1 + 200e0 gives 500 + 200/10 = 520e1, that is 5000 + 200
    /// = 5200. When the exponents are more than 16 apart, the operand with the larger exponent is
    /// returned unchanged, as the same instance.
    /// </summary>
    BigNumber add(BigNumber b)
    {
        if (exponent - 16 > b.getExp())
        {
            return this;
        }

        if (b.getExp() - 16 > exponent)
        {
            return b;
        }

        if (exponent == b.getExp())
        {
            return new BigNumber(coeffizent + b.getCoef(), exponent);
        }
        else if (exponent > b.getExp())
        {
            return new BigNumber(coeffizent + b.getCoef() / (Mathf.Pow(10, exponent - b.getExp())), exponent);
        }
        else if (exponent < b.getExp())
        {
            return new BigNumber(b.coeffizent + coeffizent / (Mathf.Pow(10, b.getExp() - exponent)), b.getExp());
        }
        else
        {
            throw(new UnityException("BigNumber konnte die Werte nicht einordnen! Folgendes wurde versucht:" + this.ToString() + "-" + b.ToString() + " und scheiterte"));
        }
    }
    /// <summary>
    /// Only a minuend with an equal or larger exponent can succeed. With equal exponents its
    /// coefficient must be at least b's, and a smaller exponent always throws. With a larger
    /// exponent, b's coefficient is scaled down first, e.g. 520e1 - 200e0 = 520 - 20 = 500e1.
    /// </summary>
    BigNumber sub(BigNumber b)
    {
        if(exponent - 16 > b.getExp())
        {
            return this;
        }
        else
         if (exponent == b.getExp())
        {
            if( coeffizent >= b.getCoef())
            {
                return new BigNumber(coeffizent - b.getCoef(), exponent);
            }
            else
            {
                throw (new UnityException("BigNumber lässt keine negativen Ergebnisse zu! Folgendes wurde versucht:" + this.ToString() + "-" + b.ToString() + " und scheiterte"));
            }
        }else if (exponent < b.getExp())
        {
            throw(new UnityException("BigNumber lässt keine negativen Ergebnisse zu! Folgendes wurde versucht:" + this.ToString() + "-" + b.ToString() + " und scheiterte"));
        }else if (exponent > b.getExp())
        {
            return new BigNumber(coeffizent - b.getCoef() / (Mathf.Pow(10,exponent-b.getExp())), exponent);
        }else
        {
            throw(new UnityException("BigNumber konnte die Werte nicht einordnen! Folgendes wurde versucht:" + this.ToString() + "-" + b.ToString() + " und scheiterte"));
        }
    }

    /// <summary>
    /// Multiplies coefficients, adds exponents, then normalizes, e.g. 200e1 × 300e1 = 60000e2,
    /// which becomes 600e4 (2000 × 3000 = 6,000,000).
    /// </summary>
    BigNumber mul(BigNumber b)
    {
        return new BigNumber(coeffizent * b.getCoef(),exponent+b.getExp());
    }

    /// <summary>
    /// Scalar products keep the exponent and leave it to normalize to absorb any growth of the
    /// coefficient.
    /// </summary>
    BigNumber mul(float f)
    {
        return new BigNumber(coeffizent * f, exponent);
    }

    BigNumber mul(int i)
    {
        return new BigNumber(coeffizent * i, exponent);
    }

    BigNumber mul(double d)
    {
        return new BigNumber(coeffizent * d, exponent);
    }
    
    /// <summary>
    /// Uses repeated multiplication through the * operator. A power of 0 gives a fresh 1 and a
    /// power of 1 returns this instance. A power of n multiplies n-1 times. A negative power skips
    /// the loop and also returns this.
    /// </summary>
    BigNumber pot(int iteration)
    {
        BigNumber product=this;
        if(iteration == 0) { return new BigNumber(1, 0); }
        
        for (int i= 0; i < iteration-1; i++)
        {
            product = product * this;

        }

        return product;
    }

    /// <summary>
    /// Divides coefficients and subtracts exponents, e.g. 600e4 / 300e1 = 2e3, normalized to 200e1
    /// (6,000,000 / 3000 = 2000).
    /// </summary>
    BigNumber div(BigNumber b)
    {
        return new BigNumber(coeffizent / b.getCoef(), exponent- b.getExp());
    }

    /// <summary>
    /// Treats any coefficient up to 0.01 as zero, whatever the exponent.
    /// </summary>
    public bool largerThanZero() { return coeffizent > 0.01; }
    
    public void setZero() { exponent = 0; coeffizent = 0; }

    public static BigNumber operator +(BigNumber b1, BigNumber b2) { return b1.add(b2); }
    public static BigNumber operator -(BigNumber b1, BigNumber b2) { return b1.sub(b2); }
    public static BigNumber operator *(BigNumber b1, BigNumber b2) { return b1.mul(b2); }
    public static BigNumber operator *(BigNumber b1, int i) { return b1.mul(i); }
    public static BigNumber operator *(BigNumber b1, float f) { return b1.mul(f); }
    public static BigNumber operator *(float f, BigNumber b1) { return b1.mul(f); }
    public static BigNumber operator *(int i, BigNumber b1) { return b1.mul(i); }
    public static BigNumber operator *(double f, BigNumber b1) { return b1.mul(f); }
    public static BigNumber operator *(BigNumber b1, double f) { return b1.mul(f); }
    public static BigNumber operator /(BigNumber b1, BigNumber b2) { return b1.div(b2); }
    public static bool operator >(BigNumber b1, BigNumber b2) { return b1.largerThan(b2); }
    /// <summary>
    /// Defined as the negation of &gt;, so equal values also count as smaller.
    /// </summary>
    public static bool operator <(BigNumber b1, BigNumber b2) { return !b1.largerThan(b2); }
    /// <summary>
    /// Here ^ means power, not XOR, but it keeps C#'s XOR precedence, which is below arithmetic and
    /// comparison.
    /// </summary>
    public static BigNumber operator ^(BigNumber b, int i) { return b.pot(i);}

    /// <summary>
    /// Converts only exponents below 4, where 999.99 × 10^3 still fits an int, and truncates the
    /// fraction. Larger exponents return -1 as a marker.
    /// </summary>
    public int ToInt32()
    {
        if(exponent < 4)
        {
            return (int)(coeffizent * Math.Pow(10, exponent));
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Comparing exponents first is valid because normalize keeps positive-exponent coefficients in
    /// [100, 1000). Only equal exponents fall through to the coefficients, and equal values return
    /// false.
    /// </summary>
    public bool largerThan(BigNumber b)
    {
        if (exponent == b.exponent)
        {
            if(coeffizent > b.coeffizent)
            {
                return true;
            }
            else if(coeffizent < b.coeffizent)
            {
                return false;
            }else if(coeffizent == b.coeffizent)
            {
                return false;
            }
            else
            {
                // Reached only when neither <, > nor == holds, as with a NaN coefficient.
                throw (new UnityException("LargerThan,== zweig. Folgendes wurde versucht:" + this.ToString() + ">" + b.ToString() + " und scheiterte"));
            }
        }
        else if (exponent > b.exponent)
        {
            return true;
        }else if (exponent < b.exponent)
        {
            return false;
        }else
        {
            throw(new UnityException("LargerThan,exponentenvergleich zweig. Folgendes wurde versucht:" + this.ToString() + ">" + b.ToString() + " und scheiterte"));
        }
    }

    public int getExp()
    {
        return exponent;
    }

    public double getCoef()
    {
        return coeffizent;
    }

    /// <summary>
    /// An exponent above 1 prints the floored coefficient with an e suffix, e.g. 520e2. Exponent 0
    /// prints the coefficient. Other exponents print the coefficient × 10 floored, so 520e1 shows
    /// 5200.
    /// </summary>
    public override string ToString()
    {
        if (exponent > 1)
        {
            return Math.Floor(coeffizent) + "e" + exponent;
        }else if(exponent == 0)
        {
            return ""+Math.Floor(coeffizent);
        }
        else
        {
            return ""+Math.Floor(coeffizent*10);
        }
    }


    /// <summary>
    /// Shifts one digit per pass: it divides by 10 while the coefficient is 1000 or more, and
    /// multiplies by 10 while it is below 100 and the exponent is positive. Example: (5, 3) becomes
    /// 50e2, then 500e1. After 2000 passes it throws to stop a runaway loop.
    /// </summary>
    private void normalize()
    {
        bool ready = false;
        int counter = 0;
        do {
            if (coeffizent >= 1000)
            {
                coeffizent = coeffizent / 10;
                exponent = exponent + 1;
            }
            else if (coeffizent < 100 && exponent > 0)
            {
                coeffizent = (coeffizent * 10);
                exponent = exponent - 1;
            }
            else
            {
                ready = true;
            }
            if(counter > 2000)
            {
                ready = true;
                throw(new UnityException("Time to Exit reached mit" + this.ToString() + "//coeff:" + coeffizent));
            }
            counter++;
        } while (!ready);
    }
}
