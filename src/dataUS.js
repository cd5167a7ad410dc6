[
  {"id": "1", "browsenodeid": "172282", "parent": 0, "text": "Electronics"},
  {"id": "2", "browsenodeid": "12097479011", "parent": 1, "text": "Headphones"},
  {"id": "3", "browsenodeid": "281052", "parent": 1, "text": "Digital Cameras"},
  {"id": "4", "browsenodeid": "1055398", "parent": 0, "text": "Home & Kitchen"},
  {"id": "5", "browsenodeid": "289745", "parent": 4, "text": "Coffee Makers"},
  {"id": "6", "browsenodeid": "289814", "parent": 4, "text": "Cookware"},
  {"id": "7", "browsenodeid": "3375251", "parent": 0, "text": "Sports & Outdoors"},
  {"id": "8", "browsenodeid": "3407731", "parent": 7, "text": "Exercise & Fitness"},
  {"id": "9", "browsenodeid": "3400371", "parent": 7, "text": "Camping & Hiking"}
]
