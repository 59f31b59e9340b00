/*
 * Adds the meeting UI to the game scene, attaching every widget to the AGameController passed in.
 * It registers the Questions text, then builds a chat button, a hidden chat panel and chat item
 * prefabs. A hidden question screen gets a three-answer view and one button per question. A vote
 * grid has one item per player colour plus skip controls. Last come the after-vote panel, victory
 * and defeat texts, and a rate dialog.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    static void MeetingUi(AGameController gc, GameObject canvas)
    {
        // Reads Impostors/Resources/Questions.txt under the application folder and registers it
        // under the name Questions.
        Resources.Register("Questions", new TextAsset(File.ReadAllText(System.AppContext.BaseDirectory + "Impostors/Resources/Questions.txt")));

        var chatButton = Build.Image("ChatButton", canvas).gameObject.AddComponent<ChatButton>();
        chatButton.imageComponent = chatButton.GetComponent<Image>();
        // Image first, then ChatButton, whose imageComponent points at that Image, then a Button
        // that calls its OnClick.
        chatButton.gameObject.AddComponent<Button>().onClick.AddListener(chatButton.OnClick);
        gc.chatButton = chatButton;
        gc.chatNotification = Build.Off(Build.Ui("ChatNotification", canvas));

        gc.chat = Build.Off(Build.Ui("Chat", canvas));
        gc.chatContent = Build.Ui("ChatContent", gc.chat);
        gc.messageInputField = Build.Add<InputField>("MessageInput", gc.chat);
        Build.Button("Send", gc.chat, gc.OnPlayerSendMessage);
        Build.Button("CloseChat", gc.chat, gc.CloseChat);
        // Builds an unparented item, wires its name, message, message rect and avatar, and turns
        // it into a prefab; both chat prefabs share this shape and differ only in name.
        ChatItem ChatPrefab(string name)
        {
            var item = Build.Ui(name).AddComponent<ChatItem>();
            item.rt = item.GetComponent<RectTransform>();
            item.usernameText = Build.Text("Name", item.gameObject, "");
            item.messageText = Build.Text("Message", item.gameObject, "");
            item.messageRt = item.messageText.rectTransform;
            item.avatar = Build.Image("Avatar", item.gameObject);
            return Build.Prefab(item.gameObject).GetComponent<ChatItem>();
        }
        gc.chatItemPrefab = ChatPrefab("ChatItem");
        gc.playerChatItemPrefab = ChatPrefab("PlayerChatItem");

        gc.questionScreen = Build.Off(Build.Ui("QuestionScreen", canvas));
        var view = Build.Ui("QuestionView", gc.questionScreen).AddComponent<QuestionView>();
        view.questionText = Build.Text("Question", view.gameObject, "");
        view.answerViews = new QuestionView.AnswerView[3];
        for (int i = 0; i < 3; i++)
        {
            var a = Build.Ui("Answer" + i, view.gameObject);
            // Each answer has a text and left, middle and right status images.
            view.answerViews[i] = new QuestionView.AnswerView { text = Build.Text("Text", a, ""), statusLeft = Build.Image("Left", a), statusMiddle = Build.Image("Middle", a), statusRight = Build.Image("Right", a) };
        }
        var list = Build.Ui("QuestionList", gc.questionScreen);
        for (int i = 0; i < QuestionLine.All.Count; i++)
        {
            // Copied so each button passes its own question index to OnAskQuestion.
            int index = i;
            Build.Text("Text", Build.Button("Question" + i, list, () => gc.OnAskQuestion(index)).gameObject, QuestionLine.All[i].question);
        }
        Build.Ui("AskedQuestion", list).AddComponent<QuestionView>();

        var dialog = Build.Ui("vote_dialog", canvas);
        gc.voteItemGrid = Build.Add<GridLayoutGroup>("VoteGrid", dialog);
        gc.voteItems = new System.Collections.Generic.List<VoteItem>();
        // One vote item per player colour, each clickable through its own OnClick.
        for (int i = 0; i < CPlayer.colors.Count; i++)
        {
            var item = Build.Image("VoteItem" + i, gc.voteItemGrid.gameObject).gameObject.AddComponent<VoteItem>();
            item.gameObject.AddComponent<Button>().onClick.AddListener(item.OnClick);
            Build.Ui("Name", item.gameObject);
            var avatar = Build.Ui("Avatar", item.gameObject);
            Build.Ui("Mark", avatar);
            // The circle under the avatar starts hidden.
            Build.Off(Build.Image("Circle", avatar).gameObject);
            Build.Image("Color", Build.Ui("Back", item.gameObject)).gameObject.AddComponent<MaterialPropertyEditor>();
            item.fullArea = Build.Image("Full", item.gameObject).transform;
            item.emptyArea = Build.Image("Empty", item.gameObject).transform;
            gc.voteItems.Add(item);
        }
        gc.voteTimeText = Build.Text("VoteTime", dialog, "");
        Build.Button("SkipVote", dialog, gc.OnSkipVoteClick);
        gc.skipVoteOk = Build.Off(Build.Button("SkipOk", dialog, gc.OnSkipOkClick).gameObject);
        gc.skipVoteCancel = Build.Off(Build.Button("SkipCancel", dialog, gc.OnSkipCancelClick).gameObject);
        // The labels are added under the skip buttons after those buttons have been hidden.
        Build.Text("Text", gc.skipVoteOk, "");
        Build.Text("Text", gc.skipVoteCancel, "");
        gc.voteSpeedupButton = Build.Off(Build.Button("VoteSpeedUp", dialog, gc.VoteSpeedUpClick).gameObject);

        gc.afterVote = Build.Off(Build.Ui("AfterVote", canvas));
        gc.afterVoteMessageText = Build.Text("AfterVoteText", gc.afterVote, "");
        Build.Image("WinBig", gc.afterVote);
        Build.Image("WinSmall", gc.afterVote);
        var scroll = Build.Add<ScrollRect>("EndPlayers", gc.afterVote).gameObject;
        // The end-game player list sits in Content, under Viewport, under the scroll view.
        gc.endgamePlayerLine = Build.Ui("Content", Build.Ui("Viewport", scroll)).transform;
        gc.victoryText = Build.Off(Build.Text("Victory", canvas, "Victory").gameObject);
        gc.defeatText = Build.Off(Build.Text("Defeat", canvas, "Defeat").gameObject);

        gc.rateDialog = Dialog<RateDialog>("RateDialog", canvas);
        Build.Button("Play", gc.rateDialog.content.gameObject, gc.rateDialog.PlayButton);
        Build.Button("RateButton", gc.rateDialog.content.gameObject, gc.rateDialog.RateGame);
    }
}
