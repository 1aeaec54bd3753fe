/*
 * Traces a laser beam across linked blocks and switches on the line images along its path. Each
 * block has four neighbour slots in relatedBlocks and four in additionalRelatedBlocks. A hit is
 * routed by the slot the sender occupies and by whether it entered at the top or bottom. An
 * enabled block passes the beam on to another neighbour. A disabled block sends it along its inner
 * lines, where an enabled additional block can divert it again before it exits. The setters must
 * supply the lines and both four-slot arrays before laserStart begins the trace here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LaserBlock
{
    /// <summary>
    /// Identifies this block to its neighbours. Neighbours receive it in hitBy, so indices must
    /// differ among any block's related blocks.
    /// </summary>
    private int index;    
    private bool blockEnabled;

    /// <summary>
    /// Slots 0..3, read by position. A null slot has no neighbour, and the beam stops on that side.
    /// </summary>
    private LaserBlock[] relatedBlocks;
    /// <summary>
    /// Slots 0..3 as well. An enabled block here stops an exit and turns the beam back into this
    /// block's inner lines.
    /// </summary>
    private LaserBlock[] additionalRelatedBlocks;
    private LaserBlockLines laserBlockLines;

    public void laserStart()
    {
        // If additional slot 1 is enabled, the beam lights that block's left collision and
        // continues inside as a bottom entry from slot 1. Otherwise it goes to relatedBlocks[2] as
        // a top hit.
        checkAdditionalBlocks(1, 1, false, 2, true, laserBlockLines.rightBottom, getLeftCollisionImage(1));
    }

    private void hitBy(int globalIndex, bool topHit)
    {
        // -1 means the sender is not among this block's neighbours, so the hit is dropped.
        int laserBlockIndex = findLaserBlockIndex(globalIndex);
        if (laserBlockIndex >= 0)
        {
            //Blokk stažt bekapcsolva
            if (blockEnabled)
            {
                //Felső végén lépett be a lézernyaláb
                if (topHit)
                {
                    nextHitOnTop(laserBlockIndex);
                }
                //Alsó végén lépett be a lézernyaláb
                else
                {
                    nextHitOnBottom(laserBlockIndex);
                }
            }
            //blokk elzárás van bekapcsolva
            else
            {
                insideLaserBlock(laserBlockIndex, topHit);
            }
        }

    }

    /// <summary>
    /// blokk elzárás miatt a blokkon belül thaladt át a lézer
    /// </summary>
    /// <param name="hitByBlockIndex">Blokk indexe amelyik az elzárással horaglta a lézert belülre</param>
    /// <param name="topHit">belépés a blokkba felül vagy alul történt</param>
    private void insideLaserBlock(int hitByBlockIndex, bool topHit)
    {
        //a blokk felül lett eltalálva
        if (topHit)
        {
            // Each case lights one inner line and tries one exit. Trace: a top hit from slot 2
            // lights innerUpperRight. If additional slot 0 is enabled, its bottom collision lights
            // and the beam re-enters as a top hit from slot 1; otherwise it goes to
            // relatedBlocks[0] as a top hit.
            switch (hitByBlockIndex)
            {
                case 0:
                    laserBlockLines.innerUpperRight.enabled = true;
                    checkAdditionalBlocks(1, 1, false, 2, true, laserBlockLines.rightBottom, getLeftCollisionImage(1));
                    break;
                case 1:
                    laserBlockLines.innerUpperLeft.enabled = true;
                    checkAdditionalBlocks(3, 0, false, 3, true, laserBlockLines.leftBottom, getRightCollisionImage(3));
                    break;
                case 2:
                    laserBlockLines.innerUpperRight.enabled = true;
                    checkAdditionalBlocks(0, 1, true, 0, true, laserBlockLines.upperLeft, getBottomCollisionImage(0));
                    break;
                case 3:
                    laserBlockLines.innerUpperLeft.enabled = true;
                    checkAdditionalBlocks(0, 0, true, 1, true, laserBlockLines.upperRight, getBottomCollisionImage(0));
                    break;
            }
            //a blokk alul lett eltalálva
        }
        else
        {
            switch (hitByBlockIndex)
            {
                case 0:
                    laserBlockLines.innerBottomLeft.enabled = true;
                    checkAdditionalBlocks(2, 3, false, 2, false, laserBlockLines.bottomRight, getUpperCollisionImage(2));
                    break;
                case 1:
                    laserBlockLines.innerBottomRight.enabled = true;
                    checkAdditionalBlocks(2, 2, false, 3, false, laserBlockLines.bottomLeft, getUpperCollisionImage(2));
                    break;
                case 2:
                    laserBlockLines.innerBottomLeft.enabled = true;
                    checkAdditionalBlocks(3, 3, true, 0, false, laserBlockLines.leftUpper, getRightCollisionImage(3));
                    break;
                case 3:
                    laserBlockLines.innerBottomRight.enabled = true;
                    checkAdditionalBlocks(1, 2, true, 1, false, laserBlockLines.rightUpper, getLeftCollisionImage(1));
                    break;
            }
        }
    }


    /// <summary>
    /// Returns an edge image of the additional block, not of this one; null when the slot is empty.
    /// </summary>
    private Image getUpperCollisionImage(int additionalBlockIndex)
    {
        if (additionalRelatedBlocks[additionalBlockIndex] != null)
        {
            return additionalRelatedBlocks[additionalBlockIndex].laserBlockLines.upperCollision;
        }
        return null;
    }

    private Image getRightCollisionImage(int additionalBlockIndex)
    {
        if (additionalRelatedBlocks[additionalBlockIndex] != null)
        {
            return additionalRelatedBlocks[additionalBlockIndex].laserBlockLines.rightCollision;
        }
        return null;
    }

    private Image getBottomCollisionImage(int additionalBlockIndex)
    {
        if (additionalRelatedBlocks[additionalBlockIndex] != null)
        {
            return additionalRelatedBlocks[additionalBlockIndex].laserBlockLines.bottomCollision;
        }
        return null;
    }

    private Image getLeftCollisionImage(int additionalBlockIndex)
    {
        if (additionalRelatedBlocks[additionalBlockIndex] != null)
        {
            return additionalRelatedBlocks[additionalBlockIndex].laserBlockLines.leftCollision;
        }
        return null;
    }

    private void checkAdditionalBlocks(int additionalBlockIndex, int insideNextBlockIndex, bool insideOnTop, int nextBlockIndex, bool topHit, Image laserImage, Image laserCollisionImage)
    {
        //a kiegészítő blokk fel van kapcsolva
        if (checkAdditionalBlockEnabled(additionalBlockIndex))
        {
            // Not null here, because checkAdditionalBlockEnabled already required the slot to be
            // filled.
            laserCollisionImage.enabled = true;
            insideLaserBlock(insideNextBlockIndex, insideOnTop);
        }
        else
        {
            // The exit line is drawn only when an additional block sits in that slot but is
            // switched off. No collision image is lit on this path.
            nextHit(nextBlockIndex, topHit, laserImage, null, (additionalRelatedBlocks[additionalBlockIndex] != null));
        }
    }


    /// <summary>
    /// Vizsgálat hogy a kiegészítő blokkok vannak kapcsolva
    /// </summary>
    private bool checkAdditionalBlockEnabled(int additionalBlockIndex)
    {
        return additionalRelatedBlocks[additionalBlockIndex] != null && additionalRelatedBlocks[additionalBlockIndex].blockEnabled;
    }

    private void nextHitOnTop(int laserBlockIndex)
    {
        // Top hits from slots 0 and 1 go to the other slot of that pair as top hits. Top hits from
        // 2 and 3 go to slots 1 and 0 as bottom hits.
        switch (laserBlockIndex)
        {
            case 0:
                nextHit(1, true, laserBlockLines.upperRight, laserBlockLines.upperCollision, true);
                break;
            case 1:
                nextHit(0, true, laserBlockLines.upperLeft, laserBlockLines.upperCollision, true);
                break;
            case 2:
                nextHit(1, false, laserBlockLines.rightUpper, laserBlockLines.rightCollision, true);
                break;
            case 3:
                nextHit(0, false, laserBlockLines.leftUpper, laserBlockLines.leftCollision, true);
                break;
        }
    }

    /// <summary>
    /// Bottom hits from slots 0 and 1 go to slots 3 and 2 as top hits. Bottom hits from 2 and 3 go
    /// to slots 3 and 2 as bottom hits.
    /// </summary>
    private void nextHitOnBottom(int laserBlockIndex)
    {
        switch (laserBlockIndex)
        {
            case 0:
                nextHit(3, true, laserBlockLines.leftBottom, laserBlockLines.leftCollision, true);
                break;
            case 1:
                nextHit(2, true, laserBlockLines.rightBottom, laserBlockLines.rightCollision, true);
                break;
            case 2:
                nextHit(3, false, laserBlockLines.bottomLeft, laserBlockLines.bottomCollision, true);
                break;
            case 3:
                nextHit(2, false, laserBlockLines.bottomRight, laserBlockLines.bottomCollision, true);
                break;
        }
    }

    private void nextHit(int laserBlockIndex, bool topHit, Image laserImage, Image laserCollisionImage, bool hasAdditionalBlock)
    {
        // nextHitOnTop and nextHitOnBottom always pass true here; checkAdditionalBlocks passes
        // true only when its additional slot is filled.
        if (hasAdditionalBlock)
        {
            laserImage.enabled = true;
        }
        if(laserCollisionImage != null)
        {
            laserCollisionImage.enabled = true;
        }

        LaserBlock laserBlock = relatedBlocks[laserBlockIndex];
        if (laserBlock != null)
        {
            // Sends this block's own index, which the receiver maps back to a slot with
            // findLaserBlockIndex.
            laserBlock.hitBy(index, topHit);
        }
    }

    private int findLaserBlockIndex(int laserBlockIndex)
    {
        // Returns the first slot whose block has that index.
        for (int i = 0; i < relatedBlocks.Length; i++)
        {
            if (relatedBlocks[i] != null && relatedBlocks[i].index == laserBlockIndex)
            {
                return i;
            }
        }
        return -1;
    }


    public int getIndex()
    {
        return index;
    }

    public void setIndex(int index)
    {
        this.index = index;
    }

    public bool getBlockEnabled()
    {
        return blockEnabled;
    }

    public void setBlockEnabled(bool blockEnabled)
    {
        this.blockEnabled = blockEnabled;
    }

    public void setRelatedBlocks(LaserBlock[] relatedBlocks)
    {
        this.relatedBlocks = relatedBlocks;
    }

    public void setAdditionalRelatedBlocks(LaserBlock[] additionalRelatedBlocks)
    {
        this.additionalRelatedBlocks = additionalRelatedBlocks;
    }

    public void setLaserBlockLines(LaserBlockLines laserBlockLines)
    {
        this.laserBlockLines = laserBlockLines;
    }

    /// <summary>
    /// setLaserBlockLines must have been called first.
    /// </summary>
    public void clearLaserLines()
    {
        laserBlockLines.clearLines();
    }
}
