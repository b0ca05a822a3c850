using UnityEngine;

/*
 *  Decision tree script for the AI functions in the fight arena scene.
 */

public class DecisionTree
{
    public delegate bool Decision();
    public delegate void Action();

    public Decision decision; //method overall
    public Action action;     // method action to do

    //left and right branches to the decision tree
    private DecisionTree right;       
    private DecisionTree left;

    /// <summary>
    /// Both children and both delegates start null, so a new node counts as a leaf.
    /// </summary>
    public DecisionTree()
    {
        right = null;
        left = null;
        decision = null;
        action = null;
    }

    //checks to see if the branch has any paths to continue
    public bool isLeaf()
    {
        return right == null && left == null;
    }

    public void setDecision(Decision d)
    {
        decision = d;
    }

    public void setAction(Action a)
    {
        // The += adds to the delegate chain, so setting actions more than once runs all of them.
        action += a;
    }

    //left and right branch choices
    public void setLeft(DecisionTree node)
    {
        left = node;
    }

    public void setRight(DecisionTree node)
    {
        right = node;
    }

    //going down the branches of the decision tree, depending on right or left
    public void search() 
    {
        if (this.isLeaf()) //no branches left
        {
            action(); // choose the action
        }
        else if (decision()) //move to left branch
        {
            left.search(); 
        }
        else //if decision is false then move to right branch
        {
            right.search(); //move to right branch
        }
    }
}
